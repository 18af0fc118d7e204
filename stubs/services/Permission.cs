// Stand-in of the OS permission service: no OS dialog here; the ask is written to the log.
using UnityEngine;

public class Permission
{
    public static Permission Instance = new Permission();

    public void AskWritePermission()
    {
        Debug.Log("Permission: write permission asked");
    }
}
