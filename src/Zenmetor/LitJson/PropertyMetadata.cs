#region Header
/**
 * PropertyMetadata.cs
 *   Stores information about properties and fields.
 **/
#endregion


using System;
using System.Reflection;


namespace Zenmetor.LitJson
{
  internal struct PropertyMetadata
  {
    /// <summary>
    /// IsField says whether Info is read as a field or a property.
    /// </summary>
    public MemberInfo Info;
    public bool       IsField;
    public Type       Type;
  }
}
