/*
 * Shows a purchase panel for a character or a cloth item and keeps track of what is being bought.
 * Each show overload sets type (0 for character, 1 for cloth), fills in the price and icon, and
 * activates the panel. buy charges through the environment, and dress applies a chosen list item.
 * close hides the panel. If the panel was opened with a bare Character or Clothes, close also
 * resets the selection when that item has have == 0 and reloads the game scene through Loading.
 */
using UnityEngine;
using System.Collections;
using Privedex.Info;
using Privedex.Constant;

public class FastBuy : MonoBehaviour {

	
	public UILabel cost;
	public CharacterButtonListenner ui;
	
	public GameObject el;
	public GameObject diamond;
	public GameObject cash;
	
	Character  ch;
	Clothes cl;
	
	CharacterItem c1;
	ClothItem c2;
	
	public int type = 0;
	
	public UISprite icon;
	
	private MyEnvironment environment = MyEnvironment.GetInstance();

	public void show(CharacterItem c1)
	{
		type = 0;
		this.c1 = c1;
		
		ch = c1.a;
		
		gameObject.active = true;
		el.SetActiveRecursively(true);
		
		// A nonzero coin price shows the cash price; otherwise the diamond price is shown.
		if(ch.char_coin != 0)
		{
			cash.active = true;
			cost.text = ch.char_coin + " for ";
		}
		else
		{
			diamond.active = true;
			cost.text = ch.char_diamond + " for ";
		}
		icon.spriteName = "character_" + c1.num;
	}
	
	public void show(Character ch)
	{
		type = 0;
		
		this.ch = ch;
		
		gameObject.active = true;
		el.SetActiveRecursively(true);
		
		if(ch.char_coin != 0)
		{
			cash.active = true;
			cost.text = ch.char_coin + " for ";
		}
		else
		{
			diamond.active = true;
			cost.text = ch.char_diamond + " for ";
		}
		// This overload takes the icon from the environment's current character rather than from a
		// list item.
		icon.spriteName = "character_" + environment.Character;
	}
	
	public void show(ClothItem c2)
	{
		type = 1;
		this.c2 = c2;
		cl = c2.cloth;
		
		gameObject.active = true;
		el.SetActiveRecursively(true);
		
		cost.text = "" + cl.item_coin + " for ";
		cash.active = true;
		
		
		icon.spriteName = "cloth_" + environment.Character + "_" + c2.num;
	
	}
	
	public void show(Clothes cl)
	{
		type = 1;
		this.cl = cl;
		
		gameObject.active = true;
		el.SetActiveRecursively(true);
		
		cost.text = "" + cl.item_coin + " for ";
		cash.active = true;
		
		
		icon.spriteName = "cloth_" + environment.Character + "_" + environment.Cloth;
	
	}
	
	public bool buy()
	{
		// type chooses whether ch or cl is bought, and the chosen one is passed by ref to the
		// environment.
		if(type == 0)
			return environment.buyCharacter(ref ch);
		else 
			return environment.buyCloth(ref cl);
	}
	
	public void dress()
	{
		if(c1 != null)
			ui.chooseCharacter(c1);
		if(c2 != null)
			ui.chooseCloth(c2);
	}
	
	public void close()
	{
		gameObject.SetActiveRecursively(false);
		
		// Only panels opened without a list item reach this block; panels opened from a list item
		// just clear c1 and c2.
		if(c1 == null && c2 == null) 
		{
			if(ch == null && cl == null)
				return;
			
			if(type == 0)
			{
				// When have is 0, the selection reverts to character 1. The cloth also reverts to
				// 1 unless character 1's current cloth has a nonzero have.
				if(ch.have == 0) 
				{
					environment.Character = 1;
					if(environment.getCloth(1, environment.Cloth).have == 0)
						environment.Cloth = 1;
				}
			}
			else
			{
				if(cl.have == 0) 
				{
					
					environment.Cloth = 1;
				}
					
			}
			
			#region load scene
		    Hashtable temp = new Hashtable();
				
			if(environment.endless) 
			{
				temp.Add("Scene","Endless");
			}
			else
			{
		        // The target scene name goes to Loading as a parameter: Endless, or Playing /
		        // Playing_low depending on SysLevelHigh.
		        if(SysInfoManager.SysLevelHigh)
                    temp.Add("Scene","Playing");
		        else
					temp.Add("Scene", "Playing_low");
			}
            Jalrinor.Scenes.SceneManager.GetInstance().SetSceneParams("Loading",temp);
            Application.LoadLevel("Loading");
			#endregion
		}
		
		c1 = null;
		c2 = null;
		
	}
}
