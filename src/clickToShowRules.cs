/*
 * On click, if an AdmobVNTIS instance exists, applies left-aligned, vertically centered rules,
 * passing their count, and shows a short toast.
 */
using UnityEngine;

public class clickToShowRules : MonoBehaviour {

	void OnMouseDown () {
		AdmobVNTIS test = AdmobVNTIS._get();
		if (test != null) {
			AdmobVNTIS.Rules[] myRules = {AdmobVNTIS.Rules.ALIGN_PARENT_LEFT,AdmobVNTIS.Rules.CENTER_VERTICAL};
			test.setRules(myRules, 2);
			Toast.showText("You've just clicked rules", Toast.LENGTH_SHORT);
		}
	}
}
