/*
 * Holds a TextBox reference, a private step count and a private message string.
 */
using CatlikeCoding.TextBox;
using UnityEngine;

public class TEST_DEBUG : MonoBehaviour
{

	public TextBox TX_DEBUG;
	private int PASOS = 0;

	private string MENSAJE;

    // Use this for initialization
    void Start()
    {
        
    }
	
}
