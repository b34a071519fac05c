/*
 * Keeps a black texture over the view and, each frame, cuts a transparent circle into it around
 * each of two players. Start builds the texture and sprite once. Update converts each player's
 * world position to texture pixels and repaints a square around it, and the second player's pass
 * leaves the first player's circle untouched.
 */
using UnityEngine;

public class BlackScreenManager : MonoBehaviour {

	public GameObject player1, player2;
	public SpriteRenderer spriteRenderer;
	private Texture2D texture;
	public float radiusBrush;
	private Vector3 screenPosition1,screenPosition2;
	public float rastroAtenuador;
	
	void Start () {
		
		// The size is in world units, because the sprite uses one pixel per unit. For example,
		// orthographicSize 5 on 1920x1080 gives (int)17.78 = 17 by 10. The height casts the size
		// before doubling, so 5.5 also gives 10.
		texture = new Texture2D((int)(Camera.main.orthographicSize * Camera.main.pixelWidth / Camera.main.pixelHeight * 2), (int)Camera.main.orthographicSize * 2);
		for (int i = 0; i < texture.width; i++) {
			for (int j = 0; j < texture.height; j++) {
				texture.SetPixel (i, j, Color.black);
			}
		}
        texture.Apply();
		Sprite screenSprite = Sprite.Create (texture, new Rect (0f, 0f, texture.width, texture.height), new Vector2 (0.5f, 0.5f), 1f);
        spriteRenderer.sprite = screenSprite;
	}
	
    void Update()
    {
        if(player1!=null){
	        screenPosition1 = Camera.main.WorldToScreenPoint(player1.transform.position);
	        // Rescales screen pixels to texture pixels: x 960 of 1920 on a 17-wide texture becomes
	        // 8.5.
	        screenPosition1 = new Vector3 (screenPosition1.x * (texture.width / (float)Camera.main.pixelWidth), screenPosition1.y * (texture.height / (float)Camera.main.pixelHeight),0f);
	        for (int i = 0; i < radiusBrush*2; i++) {
	            for (int j = 0; j < radiusBrush*2; j++) {
	                Vector3 v = screenPosition1 + new Vector3(-radiusBrush+i, -radiusBrush+j, 0f);
						
	                if (v.x>0 && v.x<texture.width && v.y>0 && v.y<texture.height) {
	                    Color p = spriteRenderer.sprite.texture.GetPixel((int)v.x,(int)v.y);
	                    // Inside radius radiusBrush minus rastroAtenuador, alpha goes to 0. The
	                    // rest of the square is forced back to 1, so cleared pixels darken again
	                    // as the square passes over them.
	                    if (Mathf.Sqrt(Mathf.Pow(v.x-screenPosition1.x,2) + Mathf.Pow(v.y-screenPosition1.y,2)) <= radiusBrush-rastroAtenuador) {
							spriteRenderer.sprite.texture.SetPixel ((int)v.x, (int)v.y, new Color(p.r, p.g, p.b, p.a * 0f));
						} else {
							spriteRenderer.sprite.texture.SetPixel ((int)v.x, (int)v.y, new Color (p.r, p.g, p.b, 1f));
						}
					}
				}
			}
			spriteRenderer.sprite.texture.Apply ();
		}

		if(player2!=null){
	        screenPosition2 = Camera.main.WorldToScreenPoint(player2.transform.position);
	        screenPosition2 = new Vector3 (screenPosition2.x * (texture.width / (float)Camera.main.pixelWidth), screenPosition2.y * (texture.height / (float)Camera.main.pixelHeight),0f);
	        for (int i = 0; i < radiusBrush*2; i++) {
	            for (int j = 0; j < radiusBrush*2; j++) {
	                Vector3 v = screenPosition2 + new Vector3(-radiusBrush+i, -radiusBrush+j, 0f);
						
	                if (v.x>0 && v.x<texture.width && v.y>0 && v.y<texture.height) {
	                    Color p = spriteRenderer.sprite.texture.GetPixel((int)v.x,(int)v.y);
	                    if (Mathf.Sqrt(Mathf.Pow(v.x-screenPosition2.x,2) + Mathf.Pow(v.y-screenPosition2.y,2)) <= radiusBrush-rastroAtenuador) {
							spriteRenderer.sprite.texture.SetPixel ((int)v.x, (int)v.y, new Color(p.r, p.g, p.b, p.a * 0f));
						} else if(Mathf.Sqrt(Mathf.Pow(v.x-screenPosition1.x,2) + Mathf.Pow(v.y-screenPosition1.y,2)) <= radiusBrush-rastroAtenuador){
							continue;
						}else {
							spriteRenderer.sprite.texture.SetPixel ((int)v.x, (int)v.y, new Color (p.r, p.g, p.b, 1f));
						}
					}
				}
			}
			spriteRenderer.sprite.texture.Apply ();
		}
    }
}
