/*
 * On click, resolves the serialized type name and calls ConnectionlessPopupManager.EnableWindow
 * for that type through reflection, passing 128 and false.
 */
using UnityEngine;
using System;
using System.Reflection;
public class OnClickEnableWindow : MonoBehaviour
{
    [SerializeField]
    private string windowToEnable;
    void OnClick()
    {
        Type t =  System.Type.GetType(windowToEnable);
        Type manager = typeof(ConnectionlessPopupManager);
        ((MethodInfo)manager.GetMethod("EnableWindow", BindingFlags.Public | BindingFlags.Static).MakeGenericMethod(new Type[]{ t })).Invoke(null, new object[] {128, false});
    }
}
