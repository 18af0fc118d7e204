using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Object recycler class.
/// </summary>
public class ObjectRecycler
{

    #region Private Variables

    //total no. of object to be recycled
    private int totalObject;
    /// <summary>
    /// Every object ever created stays in this list; inactive ones count as free.
    /// </summary>
    private List<GameObject> objectLists;
    private GameObject objectToRecycle;
    private GameObject parentObject;

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ObjectRecycler"/> class.
    /// </summary>
    /// <param name="parentObject">Parent object.</param>
    /// <param name="objectToRecycle">Object to recycle.</param>
    /// <param name="totalObject">Total object.</param>
    public ObjectRecycler(GameObject parentObject, GameObject objectToRecycle, int totalObject)
    {
        objectLists = new List<GameObject>(totalObject);

        this.objectToRecycle = objectToRecycle;
        this.parentObject = parentObject;

        //instantiate objectToRecycle for totalObject times set its parent as parentObject and deactivate it
        for (int i = 0; i < totalObject; i++)
        {
            // Objects are pre-created inactive so Get can hand them out without instantiating.
            GameObject newObject = GameObject.Instantiate<GameObject>(objectToRecycle);
            newObject.transform.SetParent(parentObject.transform, true);
            newObject.SetActive(false);
            objectLists.Add(newObject);
        }
    }
    #endregion

    #region Functions

    /// <summary>
    /// Gets a non active game object.
    /// </summary>
    /// <value>The get.</value>
    public GameObject Get
    {
        get
        {
            //find the game object and if it is not found instantiate it again and activate it.
            GameObject objToReturn = null;
            for (int i = 0; i < objectLists.Count; i++)
            {
                // activeSelf marks ownership: callers return an object by deactivating it.
                if (!objectLists[i].activeSelf)
                {
                    objToReturn = objectLists[i];
                    break;
                }
            }
            // With no free object the pool grows by one, so it never returns null but can grow
            // without bound.
            if (objToReturn == null)
            {
                objToReturn = GameObject.Instantiate<GameObject>(objectToRecycle);
                objToReturn.transform.SetParent(parentObject.transform, true);
                objectLists.Add(objToReturn);
                // A new object comes back already active, whereas a reused one is still inactive;
                // callers should activate explicitly.
                objToReturn.SetActive(true);
            }
            return objToReturn;
        }
    }

    public int Count
    {
        get
        {
            return objectLists.Count;
        }
    }
    
    /// <summary>
    /// Sets all game object active state.
    /// </summary>
    /// <param name="b">If set to <c>true</c> b.</param>
    public void SetActive(bool b)
    {
        for (int i = 0; i < objectLists.Count; i++)
        {
            objectLists[i].SetActive(b);
        }
    }

    /// <summary>
    /// Returns the live list, so changes by callers alter the pool itself.
    /// </summary>
    public List<GameObject> ObjectList
    {
        get
        {
            return objectLists;
        }
    }
    #endregion
}
