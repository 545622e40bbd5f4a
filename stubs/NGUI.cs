// Stand-in for NGUI's two widgets that the scripts use: a sprite's width and a label's text. No
// renderer: the example prints them. Not NGUI's code.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public int width;
}

public class UILabel : MonoBehaviour
{
	public string text;
}
