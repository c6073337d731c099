/*
 * Unity component that initializes the native API singleton on Awake.
 */
using UnityEngine;
using VALDATEC.Native;

public class NativeInit : MonoBehaviour
{
    private void Awake()
    {
        NativeAPI.Instance.Init();
    }
}
