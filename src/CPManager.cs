/*
 * Collects camera points registered during a load. sort orders them by x from largest to smallest,
 * destroys points sharing an x, and links the rest into a next/last chain joined onto the previous
 * batch.
 */
using UnityEngine;

public class CPManager : MonoBehaviour {
	private CameraPoint[] points;

	private GameController game;

	private  ThirdPersonController car;

	int num;
	int n;

	public CameraPoint last;

	/// <summary>
	/// Example: x values 1, 5, 3, 3 sort to 5, 3, 3, 1. The second 3 is destroyed, 5 links to 3 and
	/// 3 to 1, and n ends at index 3.
	/// </summary>
	public void sort()
	{
		game=GameObject.Find ("GameController").GetComponent<GameController>();
		car=game.playerController;

		for (int i=0; i<num; i++) {
			for (int j=i+1; j<num; j++) {
				if(points[i].transform.position.x < points[j].transform.position.x)
				{
					CameraPoint a;
					a=points[i];
					points[i]=points[j];
					points[j]=a;
				}
			}
		}
		int n=0;

		for (int i=0; i<num;) {
			int j=i+1;
			while(j<num&&points[i].transform.position.x==points[j].transform.position.x)
			{
				Destroy(points[j].gameObject);
				j++;
			}
			if(j < num)
			{
				points[i].next=points[j];
				points[j].last=points[i];
				n=j;
			}
			i=j;
		}
		if(car.cp==null)
		{
			car.cp=points[0];
			game.camera.reset();
		}
		if(last && points[0])
		{
			last.next=points[0];
			points[0].last=last;
		}

		// With num zero, points[0] and points[n] are null, so nothing is linked and last stays.
		if(num>0)
			last=points[n];


		// A fresh 120-slot buffer starts the next batch; Add has no check beyond that size.
		points=new CameraPoint[120];
		num=0;
	}


	void Awake () {
		points=new CameraPoint[120];
		num=0;
	}

	public void Clear()
	{
		num = 0;
	}

	public void Add(CameraPoint a)
	{

		points[num++]=a;

	}
}
