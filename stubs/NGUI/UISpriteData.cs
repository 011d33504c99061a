// Stand-in for NGUI's UISpriteData (NGUI is not available here): one sprite of an atlas, by name and pixel size.
[System.Serializable]
public class UISpriteData {
	public string name = "Sprite";
	public int width;
	public int height;
}
