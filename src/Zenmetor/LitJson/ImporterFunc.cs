#region Header
/**
 * ImporterFunc.cs
 *   Generic delegate for importer functions.
 **/
#endregion


namespace Zenmetor.LitJson
{
  /// <summary>
  /// Untyped form, for when the value's type is only known at runtime.
  /// </summary>
  internal delegate object ImporterFunc (object input);
  public delegate TValue ImporterFunc<TJson,TValue> (TJson input);
}
