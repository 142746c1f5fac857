/*
 * Sets the sibling UISprite's sprite name to OnTexture or OffTexture by state, then marks it dirty
 * so it redraws.
 */
using UnityEngine;
using System;

public class SpriteTextureSwitcher : MonoBehaviour
{

    public String OffTexture;
    public String OnTexture;
    private UISprite btnImage;

    public void setState(bool state)
    {
        btnImage = GetComponent(typeof(UISprite)) as UISprite;
        btnImage.spriteName = state ? OnTexture : OffTexture;
        btnImage.SetDirty();
    }
}
