/*
 * Static helpers for rebinding skinned-mesh bones, resetting transforms, spawning short-lived
 * floating text, formatting prices with thousands separators, and filling SpriteText labels from
 * localized strings.
 */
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
		
		public static void ReplaceBonesByRootBones(GameObject mesh, GameObject root)
		{
			foreach (SkinnedMeshRenderer skinnedMesh in mesh.GetComponentsInChildren<SkinnedMeshRenderer>())
				ReplaceBonesByRootBones(skinnedMesh, root);
		}

    private static void ReplaceBonesByRootBones(SkinnedMeshRenderer skinnedMesh, GameObject root)
    {
        // Bones are matched by name only, and if several descendants of root share a name, the
        // last one found wins; the edited array is assigned back to apply it.
        Transform[] bones = skinnedMesh.bones;
        foreach (Transform bone in root.GetComponentsInChildren<Transform>())
            for (int i = 0; i < bones.Length; i++)
                if (bones[i].name == bone.name)
                    bones[i] = bone;
        skinnedMesh.bones = bones;
    }

		public static void resetTransform(GameObject obj) {
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localRotation = Quaternion.identity;
			obj.transform.localScale = Vector3.one;
		}
        

    public static void ShowEnemiesValue(Vector3 enemyPos, float damage) {
			ShowMessageAtPoint(enemyPos, "-" + damage);
		}

	public static void ShowMessageAtPoint(Vector3 position, string text) {
			ShowMessageAtPoint(position, text, null, Color.white);
		}

    public static void ShowMessageAtPoint(Vector3 position, string text, string img) {
        ShowMessageAtPoint(position, text, img, Color.white);
    }

    public static void ShowMessageAtPoint(Vector3 position, string text, Color color) {
        ShowMessageAtPoint(position, text, null, color);
        }

    public static void ShowMessageAtPoint(Vector3 position, string text, string img, Color color)
    {
        // The object is named after img, or "Message" when img is null.
        GameObject message = new GameObject(img ?? "Message");
        message.transform.position = position;
        SpriteText sprite = message.AddComponent<SpriteText>();
        sprite.Text = text;
        sprite.color = color;
        message.AddComponent<Autodestruct>().m_time = 2f;
        Debug.Log("Message: " + text);
        }

	public static void ShowCritText (Vector3 enemyPos) {
			ShowMessageAtPoint(enemyPos, "Critical!", Color.red);
		}
	
	public static void SetCurrencyText(GameObject grp, int price) {
			SetCurrencyText(grp, price, N_SYMBOLS_MAX);
		}

    public static void SetCurrencyText(GameObject grp, int price, int nSymobols) {
        // Digits are built from the right. For 1234567, the text grows 7, 67, 567, then 4,567
        // (length 3 gets a separator), then 34,567, 234,567 and 1,234,567. A price of 0 gives "0".
        string text = (price % DEC).ToString();
        // A separator goes in whenever the text so far has a length of 3, 7, 11 and so on, which
        // falls between groups of three digits.
        for (price /= DEC; price > 0; price /= DEC)
            text = price % DEC + (text.Length % SEP_POS == SEP_POS - 1 ? SEP : "") + text;
        // Text longer than nSymobols, separators included, becomes that many '8' characters; for
        // example, 1234567890 gives 13 characters, shown as nine 8s.
        grp.GetComponentInChildren<SpriteText>().Text = text.Length > nSymobols ? new string(DEF_SYMBOL[0], nSymobols) : text;
    }

    public static void InitSpriteText(Transform transform, string name, string textId) {
        InitSpriteText(transform, name, textId, false);
    }

    public static void InitSpriteText(Transform transform, string name, string textId, bool upper) {
        string text = TextManager.GetString(textId);
        // Find accepts a child name or path under transform; a missing child makes GetComponent
        // fail here.
        transform.Find(name).GetComponent<SpriteText>().Text = upper ? text.ToUpper() : text;
    }
}
