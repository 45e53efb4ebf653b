using UnityEngine;

public class NewTutorialScript : MonoBehaviour {
	public GameObject[] instructions;
	int lastInstruction;
	void Start () {
		instructions[0].SetActive(true);
		// Only the first instruction shows at start; the loop hides every later one.
		for(int i=1;i<instructions.Length;i++)
			instructions[i].SetActive(false);
	}
	
	void Update () {
		// Acts only when INSTRUCTION changes; indices above 4 end the tutorial.
		if(lastInstruction-CrazyData.INSTRUCTION!=0){
			if(CrazyData.INSTRUCTION<=4){
				instructions[lastInstruction].SetActive(false);
			instructions[CrazyData.INSTRUCTION].SetActive(true);
			lastInstruction=CrazyData.INSTRUCTION;
			}
			else{
				Debug.Log("Tutorial Finish");
				lastInstruction=CrazyData.INSTRUCTION;
			}
		}
		
	}
}
