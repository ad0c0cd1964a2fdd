using System;
using UnityEngine;
[ExecuteInEditMode()]



public class PixelPerfectToggle : MonoBehaviour
{
	
    public Boolean ativa = false;
    public Boolean ligadoPixelPerfect;
    public Boolean ligadoAutoResize;
    private void Update ()
    {
         // Pixel perfect forces autoResize on, even while ativa is false.
         if(ligadoPixelPerfect)
            ligadoAutoResize = true;
        
        // One-shot: applies both flags to child buttons and pixelPerfect to child texts, then
        // resets. Inactive children are skipped.
        if (ativa) {
            UIButton[] buttons = transform.GetComponentsInChildren<UIButton>();
            foreach (UIButton b in buttons) {
                b.pixelPerfect = ligadoPixelPerfect;
                b.autoResize = ligadoAutoResize;
            }
            
            SpriteText[] texts = transform.GetComponentsInChildren<SpriteText>(); 
            foreach (SpriteText t in texts) {
                t.pixelPerfect = ligadoPixelPerfect;
            }
        }
        ativa = false;
    }
}
