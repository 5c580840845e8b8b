/*
 * Slides one camera per scene sideways to show the chosen scene. Cameras sit side by side in
 * viewport x, the current one at 0. setScene, also fired by the environment's onHandleAction
 * event, only sets a target. Update shifts all viewports five widths per second, and each time the
 * current camera moves a full width it steps scene toward target and places the next camera
 * alongside.
 */
using UnityEngine;
using Privedex.Constant;

public class SceneChoose:MonoBehaviour
{
	public Camera[] ccc;
	public int scene;
	private int target;
    MyEnvironment environment = MyEnvironment.GetInstance();


	float time;

	void Start()
	{
        scene = environment.Scene;
        target = scene;
        setScene(scene);
		ccc[scene-1].rect=get(0);
		move();


        environment.onHandleAction += new MyEnvironment.OnHandleAction(setScene);
	}

	/// <summary>
	/// scene is 1-based; with scene 2 and four cameras, the x values become -1, 0, 1, 2.
	/// </summary>
	void move()
	{
		for (int i = scene; i < ccc.Length; i++)
		{
			ccc[i].rect=add(ccc[i-1].rect,1);
		}
		for (int i = scene - 2; i >= 0; i--)
		{
			ccc[i].rect=add(ccc[i+1].rect,-1);
		}

	}

	//根据偏移值调整位置
	void move(float x)
	{
		for (int i=0; i<ccc.Length; i++) {
			ccc[i].rect = add(ccc[i].rect, x * Time.deltaTime);
		}
	}

	void OnDestroy(){
        environment.onHandleAction -= new MyEnvironment.OnHandleAction(setScene);
	}


	public void setScene(int s)
	{
		if (target == s) return;
		target = s;
	}

	Rect get(float x)
	{
		return new Rect(x, 0, 1, 1);
	}

	Rect add(Rect a, float x)
	{
		return new Rect(a.x + x, 0, 1, 1);
	}

	void Update()
	{
		// At the target, a camera left off zero slides back and snaps to 0.
		if (target == scene)
		{
			if (ccc[scene - 1].rect.x!=0) {
				if(ccc[scene-1].rect.x>0){
					move(-5);
					if(ccc[scene-1].rect.x <= 0){
						ccc[scene-1].rect=get(0);
						move();
					}
				}
				else
				{
					move(5);
					if(ccc[scene-1].rect.x >=0){
						ccc[scene-1].rect=get(0);
						move();
					}

				}
			}
			return;
		}else if(target < scene){
			move(5);
			if (ccc[scene-1].rect.x >=1) {
				scene--;
				if(scene!=target){
					ccc[scene-2].rect=get(ccc[scene-1].rect.x - 1);
				}
				else{
					ccc[scene-1].rect=get(0);
					move();
				}
			}
		}else
		{
			move(-5);
			if(ccc[scene-1].rect.x <= -1)
			{
				scene++;
				if(scene!=target){
					ccc[scene].rect=get(ccc[scene-1].rect.x + 1);
				}
				else{
					ccc[scene-1].rect=get(0);
					move();
				}
			}
		}

	}
}
