/*
 * Serializable records for one reel symbol and one symbol group, so Unity can store them as fields
 * of components.
 */
using UnityEngine;
using System;

[System.Serializable]
public class SYMBOL
{
	public string NOMBRE;
	public int ID;
	public Sprite SP_SYMBOL;
	public Material MT_SYMBOL;
	public int SILUETA;
	public int[] FRECUENCIA;
	public bool[] APARECE;
	public bool OCULTO_IN_BONUS;
	public int SINPREMIO;
	public bool APARECE_ONE_FOR_REEL;
	public bool TENSION;
	public string MODO;
	public int MULTIPLICADOR;
	public bool MULTIPLICADOR_FIJO;
	public float[] PREMIOS;
	public float[] LINEAPREMIOS;
	public bool[] ASOCIACION;
	public int COLOR;
	public int SONIDO;
	/// <summary>
	/// Index of the paytable slot, 0 to 10, where this symbol's simple panel is placed.
	/// </summary>
	public int ORDENPAY;
}

[System.Serializable]
public class SYMBOL_GROUP
{
	public Sprite SP_SYMBOL;
	public string NOMBRE;
	public int ID;
	public float[] PREMIOS;
	public int ORDENPAY;
}
