/*
 * Extension that adds a component of type T and copies every public writable property of T from an
 * existing component by reflection; fields are not copied.
 */
using UnityEngine;
using System.Reflection;

public static class StaticCopyComponent
{
    public static T AddComponent<T>(this GameObject game, T duplicate) where T : Component
    {
        T t = game.AddComponent<T>();

        System.Type type = typeof(T);

        foreach (PropertyInfo pi in type.GetProperties())
        {
            if (pi.CanWrite)
            {
                pi.SetValue(t,pi.GetValue(duplicate));
            }
        }

        return t;
    }
}
