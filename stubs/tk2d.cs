// Stand-in for 2D Toolkit's text mesh and UI sound item: they hold what the scripts set; nothing is
// drawn or played.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour {
	public string text = "";
	public Color color = Color.white;
}

public class tk2dUISoundItem : MonoBehaviour {
	public AudioClip clickButtonSound;
}
