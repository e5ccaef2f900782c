/*
 * Loads every sprite of a Resources spritesheet once and returns them by name through a parallel
 * name array.
 */
using System;
using UnityEngine;

public class SpriteCollection
{
    private Sprite[] sprites;

    private string[] names;

    public SpriteCollection(string spritesheet)
    {
        sprites = Resources.LoadAll<Sprite>(spritesheet);
        names = new string[sprites.Length];
        for (int i = 0; i < names.Length; i++)
        {
            names[i] = sprites[i].name;
        }
    }

    public Sprite GetSprite(string name)
    {
        // An unknown name gives index −1 and throws; with duplicate names the first match is
        // returned.
        return sprites[Array.IndexOf(names, name)];
    }
}
