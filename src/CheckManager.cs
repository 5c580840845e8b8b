/*
 * Collects CheckPoint components as they register through Add. sort orders them by descending x,
 * links each to the next in a ring and hands the first to the player.
 */
using UnityEngine;

public class CheckManager : MonoBehaviour {
	
	private CheckPoint[] checkpoints;
	
	private GameController  game;
	
	private ThirdPersonController car;
	
	private int num;
	public void sort(){
		game=GameObject.Find("GameController").GetComponent<GameController>();
		car=game.playerController;
		
		// With num 0, checkpoints[num-1] below throws.
		for(int i=0; i<num; ++i){
			for(int j=i+1; j<num; ++j){
				if(checkpoints[i].transform.position.x<checkpoints[j].transform.position.x){
					CheckPoint z=checkpoints[i];
					checkpoints[i]=checkpoints[j];
					checkpoints[j]=z;
				}
			}
		}
		
		for(int j=0; j<num-1; ++j){
			checkpoints[j].next=checkpoints[j+1].transform;
		}
		checkpoints[num-1].next=checkpoints[0].transform;
		
		car.checkpoint=checkpoints[0].transform;
		// The buffer is replaced, so later registrations start a fresh batch; Awake and sort both
		// make room for 300.
		checkpoints=new CheckPoint[300];
		num=0;
	}
	
	void Awake(){
		
		checkpoints=new CheckPoint[300];
		num=0;
		
	}
	
	public void Add(CheckPoint a){
		
		checkpoints[num++]=a;
		
	}
}
