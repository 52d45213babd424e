/*
 * Internal enum of five context conditions for the JSON code: in an array, in an object, property
 * or not, and value.
 */
namespace Zenmetor.LitJson
{
	enum Condition {
		InArray,
		InObject,
		NotAProperty,
		Property,
		Value
	}

}
