#region Header
/**
 * ExporterFunc.cs
 *   Generic delegate for exporter functions.
 **/
#endregion


using LitJson;

namespace Zenmetor.LitJson
{
  /// <summary>
  /// Untyped form, for when the value's type is only known at runtime.
  /// </summary>
  internal delegate void ExporterFunc (object obj, JsonWriter writer);
  public delegate void ExporterFunc<T> (T obj, JsonWriter writer);
}
