/*
 * Converts colour channels given on a 0–255 scale into Unity's 0–1 Color values; RGB leaves alpha
 * fully opaque.
 */
using UnityEngine;

public class Colors{
	public static Color RGBA(float r,float g, float b, float a){
		return new Color (r / 255.0f, g / 255.0f, b / 255.0f, a / 255.0f);
	}

	public static Color RGB(float r,float g,float b){
		return new Color (r / 255.0f, g / 255.0f, b / 255.0f);
	}

	public static Color Alpha(Color color,float a){
		return new Color (color.r, color.g, color.b, a/255.0f);
	}
}
