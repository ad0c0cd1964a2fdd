/*
 * Edit-mode one-shot tool: when ativa is set, copies the two flags onto every child UIButton and
 * the pixel-perfect flag onto every child SpriteText, then clears ativa.
 */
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
         // Runs every frame even while ativa is false, so turning on pixel-perfect always forces
         // auto-resize on.
         if(ligadoPixelPerfect)
            ligadoAutoResize = true;
        
        if (ativa) {
            foreach (UIButton botao in transform.GetComponentsInChildren<UIButton>()) {
                botao.pixelPerfect = ligadoPixelPerfect;
                botao.autoResize = ligadoAutoResize;
            }
            
            foreach (SpriteText texto in transform.GetComponentsInChildren<SpriteText>()) {
                texto.pixelPerfect = ligadoPixelPerfect;
            }
        }
        ativa = false;
    }
}
