/*
 * Derives the ObscuredPrefs encryption key from the material's _Color. CREAR_NUEVO_ENCRI picks a
 * random color first, and CARGAR_ENCRI reuses the current one, so saved values read back only
 * while that color is unchanged.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ANTIHACK : MonoBehaviour
{
    public Material material;

    public void CARGAR_ENCRI()
    {
        Debug.Log ("CARGAR_ENCRI");
        ObscuredPrefs.CryptoKey = RGBToHex(material.GetColor("_Color"));

    }

    public void CREAR_NUEVO_ENCRI()
    {
        Debug.Log("CREAR_NUEVO_ENCRI");
        material.SetColor("_Color", new Color(Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f)));
        Debug.Log("CODE DE ENCRI");
        
		ObscuredPrefs.CryptoKey = RGBToHex(material.GetColor("_Color"));

    }

    private string RGBToHex(Color32 color)
    {
        string code = string.Empty;
        // Hex digits are not zero-padded, so a color of (10, 255, 0) gives "aff0".
        code += color.r.ToString("x");
        code += color.g.ToString("x");
        code += color.b.ToString("x");
        return code;
    }
}
