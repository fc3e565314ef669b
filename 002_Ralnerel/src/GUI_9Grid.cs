/*
 * Lays out the child objects as a 3×3 grid in hierarchy order, row by row. Start collects the
 * children, stretches some of them by width and height, then places each cell against its left and
 * upper neighbours using renderer bounds. The stretching has to come first.
 */
using UnityEngine;

public class GUI_9Grid : MonoBehaviour {
	
	private GameObject[] ui_9grid;
	
	public float width = 100.0f;
	public float height = 100.0f;
	
	void Start(){
		init();
		Expand9Grid();
		Arrage9Grid();
	}
	
	void init(){
		ui_9grid = new GameObject[gameObject.transform.childCount];
		
		for(int i=0; i<gameObject.transform.childCount; i++){
			ui_9grid[i] = gameObject.transform.GetChild(i).gameObject;
		}
	}
	
	void Expand9Grid(){
		int i = 0;
		
		// With nine children, i runs from 0 to 5. Steps 0–2 set the x scale of children 1, 4 and
		// 7, and steps 3–5 set the z scale of children 3, 4 and 5.
		for(i=0; i<gameObject.transform.childCount-3; i++){
			if(i < 3){
				ui_9grid[i*3+1].transform.localScale = new Vector3(width, 
						ui_9grid[i*3+1].transform.localScale.y, 
						ui_9grid[i*3+1].transform.localScale.z);
			}else{
				ui_9grid[i].transform.localScale = new Vector3(ui_9grid[i].transform.localScale.x, 
						ui_9grid[i].transform.localScale.y, 
						height);
			}
		}
		
	}
	
	void Arrage9Grid(){
		// x direction
		for(int i=0; i<gameObject.transform.childCount; i++){
				
			if(i%3 != 0){
				ui_9grid[i].transform.position
						= new Vector3(ui_9grid[i-1].transform.position.x
							+ ui_9grid[i-1].renderer.bounds.size.x/2 + ui_9grid[i].renderer.bounds.size.x/2
							, ui_9grid[i].transform.position.y
							, ui_9grid[i].transform.position.z);
			}
			
			if(i/3 > 0){
				ui_9grid[i].transform.position
						= new Vector3(ui_9grid[i].transform.position.x
						, ui_9grid[i-3].transform.position.y
							- ui_9grid[i-3].renderer.bounds.size.y/2
							- ui_9grid[i].renderer.bounds.size.y/2
						, ui_9grid[i].transform.position.z);
			}
		}
	}
	
	void Update(){

	}
}
