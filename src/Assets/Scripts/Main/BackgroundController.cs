/*
 * Holds only the shared setting reference and has no behaviour of its own.
 */
using UnityEngine;

//背景
public class BackgroundController : MonoBehaviour {

	public SettingManerger setting;
}
