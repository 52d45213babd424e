#region Header
/**
 * WrapperFactory.cs
 *   Delegate used to create objects that implement the IJsonWrapper
 *   interface.
 **/
#endregion


using LitJson;

namespace Zenmetor.LitJson
{
  /// <summary>
  /// Takes no arguments, so the factory alone picks the concrete wrapper type.
  /// </summary>
  public delegate IJsonWrapper WrapperFactory ();
}
