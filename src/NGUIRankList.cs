/*
 * Numbers its rows: each num call returns the next integer, starting at 1.
 */
using UnityEngine;
using Jalrinor.UI;
using Jalrinor.Scenes;
using Privedex.Constant;

public class NGUIRankList : MonoBehaviour {
	private NGUIRankItem[] items;
	
	private int n=0;
	
	public int type=0;
	
	public int num() {
		return ++n;
	}
}
