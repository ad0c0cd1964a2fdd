/*
 * Edit-mode one-shot tool: when ativa is set, copies the text of every SpriteText in the scene
 * onto the SpriteText of its first child, renames that child sombra and logs both texts.
 */
using System;
using UnityEngine;
[ExecuteInEditMode()]

public class TextFileGenerator : MonoBehaviour
{
	
	 string file= "Assets/Scripts/PlushWarsTexts";
	public Boolean ativa = false;
	
	 void Update () {
		
		if ( ativa )
        {
            SpriteText[] textos = (SpriteText[]) FindObjectsOfType(typeof(SpriteText));
            foreach (SpriteText texto in textos) {
                // Only texts with children are handled, and the first child needs a SpriteText or
                // the next lines throw.
                if (texto.transform.GetChildCount() > 0) {
                    SpriteText sombra = texto.transform.GetChild(0).GetComponent<SpriteText>();
                    sombra.Text = texto.Text;
                    sombra.gameObject.name = "sombra";
                    print(texto.Text + " " + sombra.Text);
                }
            }

		}
		
		ativa = false;
	}
}
