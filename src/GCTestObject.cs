/*
 * Renames its game object to its class name and shows each received string in a GUI text.
 */
using System;
using Object = System.Object;

using UnityEngine;


public class GCTestObject : MonoBehaviour
{
	public GUIText statusText;
	
	void Awake()
	{
		gameObject.name = GetType().ToString();
	}
	
	public void receiveTime( string data )
	{
		statusText.text = data;
	}
}
