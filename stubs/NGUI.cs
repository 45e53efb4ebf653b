// Stand-in for the NGUI kit (asset-store code): a label with its text and a sprite, as plain
// behaviours. NGUI's OnClick message to a clicked button's object is sent by the host.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UISprite : MonoBehaviour { }
