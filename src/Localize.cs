using System;
using System.Linq.Expressions;

/// <summary>
/// Texts by key in the current language; English is the fields of Messages.
/// </summary>
public class Localize
{
    public static Localize Instance = new Localize();

    public string GetTextValue(string key)
    {
        return (string)typeof(Messages).GetField(key).GetValue(null);
    }

    public static string GetMemberName<T>(Expression<Func<T>> memberExpression)
    {
        return ((MemberExpression)memberExpression.Body).Member.Name;
    }
}
