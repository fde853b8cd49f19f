/*
 * Stretches the sprite so it fills the main orthographic camera's view, with width and height
 * scaled separately.
 */
using UnityEngine;

public class fitToScreen : MonoBehaviour {
   
	// Use this for initialization
	void Start () {
        var sr = GetComponent<SpriteRenderer>();
        if (sr == null) return;
        transform.localScale = new Vector3(1, 1, 1);
        var width = sr.sprite.bounds.size.x;
        var height = sr.sprite.bounds.size.y;

        var cameraHeight = Camera.main.orthographicSize * 2;
        // For example, an orthographic size of 5 gives a height of 10. On a 1080x1920 screen the
        // width is then 10/1920*1080 = 5.625.
        var cameraWidth = cameraHeight / Screen.height * Screen.width;
        var lscale = transform.localScale;
        lscale.x = cameraWidth / width;
        lscale.y = cameraHeight / height;
        transform.localScale = lscale;
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
