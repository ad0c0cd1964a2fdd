/*
 * Edit-mode one-shot tool: setting ativa makes the next Update put m2 as the first material of
 * every renderer on this object and its children, log each one and the count, then clear the flag.
 */
using System;
using System.Collections;
using UnityEngine;
[ExecuteInEditMode()]



public class MudarMaterial : MonoBehaviour
{
	private Stack pilha;
	
    public Material m1;
    public Material m2;
    public Boolean ativa = false;
    private void Update ()
    {
        pilha = new Stack();
        pilha.Push(transform);
        if (ativa) {
         
            Renderer[] renderizadores = this.gameObject.GetComponentsInChildren<Renderer>();
            foreach (Renderer r in renderizadores) {
                print(r.gameObject.name+" "+r.materials[0]+" "+m1);
                // Renderer.materials hands back an array copy, so the array is changed and then
                // assigned back for the change to take effect.
                Material[] materiais = r.materials;
                materiais[0] = m2;
                r.materials = materiais;
            }
        	print("foi " + renderizadores.Length);
        
        }
        // Cleared on every frame, so one tick of ativa applies the swap once.
        ativa = false;
    }
}
