/*
 * Holds no logic, only the references the scene's scripts share. Each component keeps its own
 * setting field and reaches the others through it, as in setting.soundController.SoundPlay or
 * setting.homeControoler.rankerWindow.
 */
using UnityEngine;

//シーンの共通参照をまとめたもの（"Setting"タグのオブジェクトに付ける）
public class SettingManerger : MonoBehaviour {

	public Transform playerObj;
	public PlayerScript playerScript;
	public GameControoler gameControoler;
	public HomeControoler homeControoler;
	public BattleViwe battleViwe;
	public FloorBuilder floorBuilder;
	public EnemyDataBuilder enemyDataBuilder;
	public ActionControoler actionControoler;
	public SkillControoler skillControoler;
	public SoundController soundController;
	public TyutorealControoler tyutorealControoler;
	public YesNoButtonControoler yesNoButtonControoler;
	public ArarrtControoler ararrtControoler;
	public ADController aDController;
	public ObjPool Pool;
	public Atlas abirtyAtlas;
	public Atlas MaterialAtlas;
	public Atlas skillAtlas;
	public Color[] ButtonColor;
	public Color[] reartyColor;
	public string[] reartyText;
	public GameObject backSeet;
	public GameObject blackFeed;
	public GameObject damageCanvas;
	public GameObject dropMaterial;
	public GameObject healEff;
	public GameObject paryEff;
	public GameObject skillRetyageEff;
	public GameObject soulUpEff;
}
