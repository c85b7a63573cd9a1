/*
 * One scrapbook piece, drawn as a quarter-width, half-height slice of a shared texture. Picking it
 * records the piece in the player's current scrapbook, saves state, and tells the owning Scrapbook
 * to reveal the matching piece.
 */
using UnityEngine;

public class Scrap : MonoBehaviour {

	public UITexture texture;
	public UITweener scrapPiece;
	public ParticleSystem smoke;
	public bool isChestPiece = false;

	/// <summary>
	/// Indices 1 to 4 select the upper row and 5 to 8 the lower row, left to right, and index 0
	/// repeats 5.
	/// </summary>
	public static float[] x = new float[]{0, 0,		0.25f,	0.5f,	0.75f,	0, 		0.25f,		0.5f,		0.75f};
	public static float[] y = new float[]{0, 0.5f,	0.5f,	0.5f,	0.5f,	0,		0,			0,			0};
	public static float width  = 0.25f;
	public static float height = 0.5f;
	
	private Scrapbook _scrapbook;

	public int scrapIndex {
		get {
			return _scrapIndex;
		}
	}

	private int _scrapIndex;


	public void init (Texture2D t, int index, Scrapbook scrapbook) {
		_scrapbook = scrapbook;
		texture.mainTexture = t;
		setIndex(index);
	}

	public void setIndex (int index) {
		_scrapIndex = index;
		// For example, index 6 gives Rect(0.25, 0, 0.25, 0.5).
		Rect uvR = new Rect(x[index], y[index], width, height);
		
		texture.uvRect = uvR;
	}

	public void show(bool forward = false) {
		smoke.Play();
		if(isChestPiece) {
			scrapPiece.Reset();
			scrapPiece.Play(true);
		}
	}

	public void pickScrap () {
		Player p = App.Player;
		string key = App.Player.Properties.GetCurrentScrapbook();
		p.Properties.AddScrapPiece(key, scrapIndex);
		p.SaveState();
		_scrapbook.scrapPicked(this);
	}
}
