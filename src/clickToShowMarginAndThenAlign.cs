using UnityEngine;

public class clickToShowMarginAndThenAlign : MonoBehaviour {

	void OnMouseDown () {
		AdmobVNTIS test = AdmobVNTIS._get();
		if (test != null) {
			//first ,we have to set the margin.ex 10%(=0.1)
			test.setMargins(0.1f, 0.0f);
			
			//arrange all the rules
			AdmobVNTIS.Rules[] myRules = {AdmobVNTIS.Rules.ALIGN_PARENT_BOTTOM};//set rules in array list .ex here use bottom
			// The second argument is the number of rules, kept equal to the array length.
			test.setRules(myRules, 1);//convert it to call it in plugin
			// Shown only when the banner object is available.
			Toast.showText("You've just clicked margin&align", Toast.LENGTH_SHORT);
		}
	}
}
