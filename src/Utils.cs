using System.Xml.Serialization;
using UnityEngine;

public class Utils  {

		const int    DEC         = 10;
		const int    N_SYMBOLS_MAX = 9;
		const int    SEP_POS       = 4;
		const string SEP           = ",";
		const string DEF_SYMBOL    = "8";

		public Utils() {
		}
		
		/// <summary>
		/// The public entry takes a GameObject. The private overload below handles one
		/// SkinnedMeshRenderer.
		/// </summary>
		public static void ReplaceBonesByRootBones(GameObject mesh, GameObject root)
		{
		}

    private static void ReplaceBonesByRootBones(SkinnedMeshRenderer skinnedMesh, GameObject root)
    {
    }

		public static void resetTransform(GameObject obj) {
		}
        

    public static void ShowEnemiesValue(Vector3 enemyPos, float damage) {
		}

	/// <summary>
	/// These overloads differ only in the optional image and colour they take.
	/// </summary>
	public static void ShowMessageAtPoint(Vector3 position, string text) {
		}

    public static void ShowMessageAtPoint(Vector3 position, string text, string img) {
    }

    public static void ShowMessageAtPoint(Vector3 position, string text, Color color) {
        }

    public static void ShowMessageAtPoint(Vector3 position, string text, string img, Color color)
    {
        }

	public static void ShowCritText (Vector3 enemyPos) {
		}
	
	/// <summary>
	/// The overload without nSymobols takes no symbol count. The constants above set the formatting
	/// limits.
	/// </summary>
	public static void SetCurrencyText(GameObject grp, int price) {
		}

    public static void SetCurrencyText(GameObject grp, int price, int nSymobols) {
    }

    public static void InitSpriteText(Transform transform, string name, string textId) {
    }

    public static void InitSpriteText(Transform transform, string name, string textId, bool upper) {
    }
}
