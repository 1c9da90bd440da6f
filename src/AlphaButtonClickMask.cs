using UnityEngine;
using UnityEngine.UI;

public class AlphaButtonClickMask : MonoBehaviour, ICanvasRaycastFilter
{
	protected Image _image;

	public void Start()
	{
		this._image = this.GetComponent<Image>();

        // GetPixels32 throws when the texture isn't marked readable. Calling it here surfaces that
        // at start instead of on the first click.
        Texture2D tex = _image.sprite.texture;
        bool error = false;
        if (tex != null)
        {

            try
            {
                tex.GetPixels32();
            }
            catch (UnityException e)
            {
                Debug.LogError(e.Message);
                error = true;
            }            
        }
        else
        {
            error = true;
        }
        
		if ( error )
		{
			Debug.LogError("This script need an Image with a readbale Texture2D to work.");
		}
	}

	public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
	{
		Vector2 local;
		RectTransformUtility.ScreenPointToLocalPointInRectangle(this._image.rectTransform, sp, eventCamera, out local);

		// local is measured from the pivot, and rect's corner lies at -pivot × size from it, so
		// taking the corner off maps it into 0..1 for any pivot: with a centre pivot, local.x = -25
		// on a width of 100 gives 0.25.
		Vector2 normalized = new Vector2((local.x - this._image.rectTransform.rect.x) / this._image.rectTransform.rect.width, (local.y - this._image.rectTransform.rect.y) / this._image.rectTransform.rect.height);
		Vector2 xy = new Vector2(this._image.sprite.rect.x + normalized.x * this._image.sprite.rect.width,
								 this._image.sprite.rect.y + normalized.y * this._image.sprite.rect.height);
		xy.x /= this._image.sprite.texture.width;
		xy.y /= this._image.sprite.texture.height;

        Color color = this._image.sprite.texture.GetPixelBilinear(xy.x, xy.y);
		// Pixels with alpha 0.1 or below let the click pass through.
		return color.a > 0.1F;        
	}
}
