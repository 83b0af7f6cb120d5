/*
 * Picks one of five billboard images at random when the object starts and streams that image into
 * this object's material texture.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BillboardController : MonoBehaviour {

	private string img;
	
	public BillboardController() {
		img = "images/Billboard1.jpg";
	}
	
	 public virtual IEnumerator Start() {
        // The integer overload of Random.Range excludes its upper bound, so randNum runs from 1 to
        // 5 and every case can be chosen.
        int randNum = Random.Range(1, 6);
        switch (randNum) {
            case 1:
                img = "images/Billboard1.jpg";
                break;
            case 2:
                img = "images/Billboard2.jpg";
                break;
            case 3:
                img = "images/Billboard3.jpg";
                break;
            case 4:
                img = "images/Billboard4.jpg";
                break;
            case 5:
                img = "images/Billboard5.jpg";
                break;
        }
        // A 4x4 texture is assigned first so that, after the download, LoadImageIntoTexture has a
        // Texture2D to write into.
        renderer.material.mainTexture = new Texture2D(4, 4, TextureFormat.DXT1, false);
        WWW www = new WWW(img);
        yield return www;
        www.LoadImageIntoTexture((Texture2D) renderer.material.mainTexture);
    }

    public virtual void Main() {
    }
}
