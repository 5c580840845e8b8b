using UnityEngine;

public class CheckManager : MonoBehaviour {
	
	private CheckPoint[] t;
	
	private GameController  game;
	
	private ThirdPersonController car;
	
	private int num;
	/// <summary>
	/// Sorts by x in descending order and links each checkpoint to the next, wrapping the last to
	/// the first; then the buffer clears for the next batch.
	/// </summary>
	public void sort(){
		game=GameObject.Find("GameController").GetComponent<GameController>();
		car=game.playerController;
		
		// With num 0, t[num-1] below throws.
		for(int i=0; i<num; ++i){
			for(int j=i+1; j<num; ++j){
				if(t[i].transform.position.x<t[j].transform.position.x){
					CheckPoint z=t[i];
					t[i]=t[j];
					t[j]=z;
				}
			}
		}
		
		for(int j=0; j<num-1; ++j){
			t[j].next=t[j+1].transform;
		}
		t[num-1].next=t[0].transform;
		
		car.checkpoint=t[0].transform;
		t=new CheckPoint[300];
		num=0;
	}
	
	void Awake(){
		
		t=new CheckPoint[300];
		num=0;
		
	}
	
	public void Add(CheckPoint a){
		
		// Holds up to 300; one more throws.
		t[num++]=a;
		
	}
}
