/*
 * Holds game-wide state in one lazily created shared instance: the chosen shape, colour and
 * pattern, score counters, level choice and the countdown time. Other scripts read and write its
 * public fields directly, so each change is seen everywhere.
 */
using System;
using UnityEngine;

public class GameManager
{
	
	private static GameManager instance;

	//For Game Object
	public string ShapeColor;
	public string ShapeType;
	public string patternSelect;

	public string initShapeColor;
	public string initShapeType;
	public string initPattern;

	//For Counter Score	
	public int Collected_Score;
	public int Color_No;
	public int Shape_No;
	public int Pattern_No; 
	public int Check_Camera;
	public int Enable_Handles;
	public int Random_Orders;
	public int Check_Color;
	public int Count_Correct;
	public bool Start_Time;
	public int Level_Selection=1;
	public int Level_Type=1;
	public int Add_In_Level=1;
	public int Orders_Shapes=1;
	public float Count_Time=100;

	public bool IsAdReady;
	public float TimeObject=60;

	private GameManager()
	{
		//Nothing need to do
	}

	public static GameManager Instance
	{
		get
		{
			// The object is built on first access, and the private constructor prevents any other
			// instance, so every caller shares these fields for the whole run.
			if (instance == null)
			{
				instance = new GameManager();
			}

			return instance;
		}
	}
}
