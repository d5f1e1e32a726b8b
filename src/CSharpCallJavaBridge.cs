/*
 * Calls static methods on a named Java class through Unity's Android bridge. Each call opens a
 * fresh AndroidJavaClass and releases it when the call ends.
 */
using System;
using UnityEngine;

/// <summary>
/// 通过类名调用java静态方法
/// </summary>
public class CSharpCallJavaBridge
{
    private string javaClassNameStr;

    public CSharpCallJavaBridge(string javaClassName)
    {
        this.javaClassNameStr = javaClassName;
    }

    /// <summary>
    /// 执行apiName对应的方法,不接受返回值
    /// </summary>
    public void CallMethodReturnVoid(string apiName, params System.Object[] args)
    {
        using (AndroidJavaClass outter = new AndroidJavaClass(this.javaClassNameStr))
        {
            // Exceptions from the Java side are not caught here.
            outter.CallStatic(apiName, args);
        }
    }

    /// <summary>
    /// 执行apiName对应的方法,返回类型为int
    /// </summary>
    public int CallMethodReturnInt(string apiName, params System.Object[] args)
    {
        try
        {
            using (AndroidJavaClass outter = new AndroidJavaClass(this.javaClassNameStr))
            {
                return outter.CallStatic<int>(apiName, args);
            }
        }
        catch (UnityException)
        {
            // A missing class or method gives 0, which cannot be told apart from a real 0 result.
            return 0;
        }
    }
}
