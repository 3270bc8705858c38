/*
 * Only the truck's Body counts: a pillar hit adds a pillar on level 1 and calls Shtraf on levels 2
 * and 3.
 */
using UnityEngine;

public class PillarTrigger : MonoBehaviour {
	void OnTriggerEnter(Collider other){
		if(other.transform.name!="Body")
			return;
		if(MyButtomEvents.GetLevel()==1){
			Level1 l1 = FindObjectOfType<Level1>();
			l1.AddPillar();
		}if(MyButtomEvents.GetLevel()==2){
			Level2 l2 = FindObjectOfType<Level2>();
			l2.Shtraf();
		}if(MyButtomEvents.GetLevel()==3){
			Level3 l3 = FindObjectOfType<Level3>();
			l3.Shtraf();
		}
	}
}
