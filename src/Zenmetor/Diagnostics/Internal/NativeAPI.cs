/*
 * Binds one native abort function that is linked into the app binary itself through the
 * "__Internal" import name.
 */
using System;
using System.Runtime.InteropServices;
using Object = UnityEngine.Object;
using Exception = System.Exception;
using IModeFactory = Zenmetor.Diagnostics.IDiagnostics.IModeFactory;

using UnityEngine;

namespace Zenmetor.Diagnostics.Internal
{
  public static class NativeAPI
  {
    /// <summary>
    /// One shared import name, so every DllImport in this class resolves to the same binary.
    /// </summary>
    private const string __importName = "__Internal";
  
    [DllImport (__importName)]
    public static extern void Zenmetor_Diagnostics_Abort ();
  }
  
}
