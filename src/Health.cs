/*
 * Draws a box centred near the top of the screen and fills it from the left by currentHP / maxHP;
 * Start copies maxHP from Character and refills currentHP.
 */
using UnityEngine;

public class Health : MonoBehaviour 
{
	public Texture2D healthTex;
	private float w, h;
	public static float maxHP, currentHP;

	void Start()
	{
		maxHP = Character.maxHP;
		currentHP = maxHP;
		w = Screen.width * 0.45f;
		h = Screen.height * 0.04f;
	}

	void Update()
	{

	}

	void OnGUI()
	{
		GUI.Box (new Rect(Screen.width * 0.5f - w / 2, Screen.height * 0.03f - h / 2, w, h), string.Empty);
		GUI.DrawTexture (new Rect(Screen.width * 0.5f - w / 2, Screen.height * 0.03f - h / 2, w * (currentHP / maxHP), h), healthTex);
	}
}
