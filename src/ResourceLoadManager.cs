/*
 * Acts as the central Unity lookup for assets under Resources. A fixed table maps short keys such
 * as "Unit@archer" or "ac@3" to load paths, and one dictionary caches every object loaded through
 * it. Instance finds or creates the singleton, which survives scene loads and fills the table in
 * Awake before any lookup. GetResourceObject and GetResourceObjectFromPath check the cache first
 * and store whatever Resources.Load returns. PreLoadResource empties the cache and refills it per
 * scene number one frame later. GetUnitResourceKey builds the keys from unit type and kind, so
 * callers can pass them straight to the loaders.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ResourceLoadManager : MonoBehaviour {
	
	/// <summary>
	/// Cache of loaded objects. It is keyed either by a logical key (GetResourceObject and the
	/// preload routine) or by a raw path (GetResourceObjectFromPath), all in the same dictionary. A
	/// null from Resources.Load is stored too, so a key whose load failed keeps returning null
	/// without a new load until the cache is cleared.
	/// </summary>
	private Dictionary<string, Object> resouces = new Dictionary<string, Object>();
	/// <summary>
	/// Maps each logical key to its Resources path and is filled once by Initialize. It is read
	/// only through GetResourcePath, so a key missing here resolves to a null path.
	/// </summary>
	private Dictionary<string, string> resourcePaths = new Dictionary<string, string>();
	
	/// <summary>
	/// Singleton reference used by Instance; it is set on first access to Instance, not in Awake.
	/// </summary>
	private static ResourceLoadManager instance = null;
	
	/// <summary>
	/// Registers every logical key. Dictionary.Add throws on a repeated key, so each key below must
	/// stay unique, and this must run only once per instance, which Awake ensures. Values may
	/// repeat: Empty1 and Empty2 share one path but are cached as two separate entries.
	/// </summary>
	private void Initialize()
	{
		// Illust@ keys hold character illustrations. The names after the @ match those produced by
		// GetUnitResourceKey, so "Illust@" plus its base name lands here.
		resourcePaths.Add("Illust@soldier", "UI/common/CharacterImg/soldier");
		resourcePaths.Add("Illust@archer", "UI/common/CharacterImg/archer");
		resourcePaths.Add("Illust@mage", "UI/common/CharacterImg/mage");
		resourcePaths.Add("Illust@warrior", "UI/common/CharacterImg/warrior");
		resourcePaths.Add("Illust@swordmaster", "UI/common/CharacterImg/swordmaster");
		resourcePaths.Add("Illust@dualshooter", "UI/common/CharacterImg/dualshooter");
		resourcePaths.Add("Illust@wildshooter", "UI/common/CharacterImg/wildshooter");
		resourcePaths.Add("Illust@marker", "UI/common/CharacterImg/marker");
		resourcePaths.Add("Illust@sniper", "UI/common/CharacterImg/sniper");
		resourcePaths.Add("Illust@assassin", "UI/common/CharacterImg/assassin");
		resourcePaths.Add("Illust@sage", "UI/common/CharacterImg/sage");
		resourcePaths.Add("Illust@wizard", "UI/common/CharacterImg/wizard");
		resourcePaths.Add("Illust@lancer", "UI/common/CharacterImg/lancer");
		resourcePaths.Add("Illust@lancemaster", "UI/common/CharacterImg/lancemaster");
		resourcePaths.Add("Illust@sorcerer", "UI/common/CharacterImg/sorcerer");
		resourcePaths.Add("Illust@magician", "UI/common/CharacterImg/magician");
		resourcePaths.Add("Illust@witch", "UI/common/CharacterImg/witch");
		resourcePaths.Add("Illust@defender", "UI/common/CharacterImg/defender");
		
		// These entries cover the lichking, ifrit, ent, summoner and frieze names.
		// GetUnitResourceKey maps ICEBAT to "frieze", so that illustration is reached through this
		// key family.
		resourcePaths.Add("Illust@lichking", "UI/common/CharacterImg/lichking");
		resourcePaths.Add("Illust@ifrit", "UI/common/CharacterImg/ifrit");
		resourcePaths.Add("Illust@ent", "UI/common/CharacterImg/ent");
		resourcePaths.Add("Illust@summoner", "UI/common/CharacterImg/summoner");
		resourcePaths.Add("Illust@frieze", "UI/common/CharacterImg/frieze");
		
		// Unit@ keys point at the unit objects under Units.
		// GetResourceObject(GetUnitResourceKey(type, Unit)) resolves through these.
		resourcePaths.Add("Unit@soldier", "Units/soldier");
		resourcePaths.Add("Unit@warrior", "Units/warrior");
		resourcePaths.Add("Unit@swordmaster", "Units/swordmaster");
		resourcePaths.Add("Unit@lancer", "Units/lancer");
		resourcePaths.Add("Unit@lancemaster", "Units/lancemaster");
		resourcePaths.Add("Unit@archer", "Units/archer");
		resourcePaths.Add("Unit@dualshooter", "Units/dualshooter");
		resourcePaths.Add("Unit@wildshooter", "Units/wildshooter");
		resourcePaths.Add("Unit@marker", "Units/marker");
		resourcePaths.Add("Unit@sniper", "Units/sniper");
		resourcePaths.Add("Unit@mage", "Units/mage");
		resourcePaths.Add("Unit@magician", "Units/magician");
		resourcePaths.Add("Unit@sorcerer", "Units/sorcerer");
		resourcePaths.Add("Unit@wizard", "Units/wizard");
		resourcePaths.Add("Unit@sage", "Units/sage");
		resourcePaths.Add("Unit@assassin", "Units/assassin");
		resourcePaths.Add("Unit@witch", "Units/witch");
		resourcePaths.Add("Unit@defender", "Units/defender");
		resourcePaths.Add("Unit@summoner", "Units/summoner");
		
		// Preview@ keys use the same names, under Units/Preview.
		resourcePaths.Add("Preview@soldier", "Units/Preview/soldier");
		resourcePaths.Add("Preview@warrior", "Units/Preview/warrior");
		resourcePaths.Add("Preview@swordmaster", "Units/Preview/swordmaster");
		resourcePaths.Add("Preview@lancer", "Units/Preview/lancer");
		resourcePaths.Add("Preview@lancemaster", "Units/Preview/lancemaster");
		resourcePaths.Add("Preview@archer", "Units/Preview/archer");
		resourcePaths.Add("Preview@dualshooter", "Units/Preview/dualshooter");
		resourcePaths.Add("Preview@wildshooter", "Units/Preview/wildshooter");
		resourcePaths.Add("Preview@marker", "Units/Preview/marker");
		resourcePaths.Add("Preview@sniper", "Units/Preview/sniper");
		resourcePaths.Add("Preview@mage", "Units/Preview/mage");
		resourcePaths.Add("Preview@magician", "Units/Preview/magician");
		resourcePaths.Add("Preview@sorcerer", "Units/Preview/sorcerer");
		resourcePaths.Add("Preview@wizard", "Units/Preview/wizard");
		resourcePaths.Add("Preview@sage", "Units/Preview/sage");
		resourcePaths.Add("Preview@assassin", "Units/Preview/assassin");
		resourcePaths.Add("Preview@witch", "Units/Preview/witch");
		resourcePaths.Add("Preview@defender", "Units/Preview/defender");
		resourcePaths.Add("Preview@summoner", "Units/Preview/summoner");
		
		// Several keys differ from their file names or folders: OptionPopup loads UI/Options, and
		// HeroUnitInfoPopup loads a file with @Hero in its name. Always look these up by key
		// rather than by building the path.
		resourcePaths.Add("ConfirmPopup", "UI/ConfirmPopup");
		resourcePaths.Add("LevelupPopup", "UI/Upgrade/LevelupPopup");
		resourcePaths.Add("NoticePopup", "UI/NoticePopup");
		resourcePaths.Add("OptionPopup", "UI/Options");
		resourcePaths.Add("ResultPopup", "UI/ResultUI");
		resourcePaths.Add("ResultBGClear", "UI/ResultBGClear");
		resourcePaths.Add("ResultBGFail", "UI/ResultBGFail");
		resourcePaths.Add("MedalFail", "UI/MedalFail");
		resourcePaths.Add("MedalNice", "UI/MedalNice");
		resourcePaths.Add("MedalNotBad", "UI/MedalNotBad");
		resourcePaths.Add("MedalTight", "UI/MedalTight");
		resourcePaths.Add("MedalPerfect", "UI/MedalPerfect");
		resourcePaths.Add("UnitInfoPopup", "UI/UnitInfoPopup");
		resourcePaths.Add("HeroUnitInfoPopup", "UI/UnitInfoPopup@Hero");
		
		resourcePaths.Add("LevelUpEffect", "Objects/levelup_effect");
		
		// Button images under UI/Button, registered in pairs numbered 1 and 2.
		resourcePaths.Add("ArcherUP1", "UI/Button/ArcherUP1");
		resourcePaths.Add("ArcherUP2", "UI/Button/ArcherUP2");
		resourcePaths.Add("SoldierUP1", "UI/Button/SoldierUP1");
		resourcePaths.Add("SoldierUP2", "UI/Button/SoldierUP2");
		resourcePaths.Add("WizardUP1", "UI/Button/WizardUP1");
		resourcePaths.Add("WizardUP2", "UI/Button/WizardUP2");
		resourcePaths.Add("Empty1", "UI/Button/Empty");
		resourcePaths.Add("Empty2", "UI/Button/Empty");
		
		resourcePaths.Add("ArcherSkill1", "UI/Button/ArcherSkill1");
		resourcePaths.Add("ArcherSkill2", "UI/Button/ArcherSkill2");
		resourcePaths.Add("assassinSkill1", "UI/Button/assassinSkill1");
		resourcePaths.Add("assassinSkill2", "UI/Button/assassinSkill2");
		resourcePaths.Add("witchSkill1", "UI/Button/witchSkill1");
		resourcePaths.Add("witchSkill2", "UI/Button/witchSkill2");
		resourcePaths.Add("defenderSkill1", "UI/Button/defenderSkill1");
		resourcePaths.Add("defenderSkill2", "UI/Button/defenderSkill2");
		resourcePaths.Add("summonerSkill1", "UI/Button/summonerSkill1");
		resourcePaths.Add("summonerSkill2", "UI/Button/summonerSkill2");
		resourcePaths.Add("NextStage button", "UI/Button/NextStage button");
		resourcePaths.Add("Upgrade button", "UI/Button/Upgrade button");
		
		resourcePaths.Add("Disposition Selected", "UI/Disposition Selected");
		resourcePaths.Add("RangeCircle", "UI/common/RangeCircle");
				
		// ac@ values are bare names without a folder. They are registered out of numeric order and
		// with gaps, such as ac@25 to ac@28. Only exact string keys match, so "ac@" plus a number
		// that is not listed resolves to a null path.
		resourcePaths.Add("ac@41", "title");
		resourcePaths.Add("ac@0", "bgm1");
		resourcePaths.Add("ac@1", "bgm2");
		resourcePaths.Add("ac@2", "bgm3");
		resourcePaths.Add("ac@3", "attack_archer");
		resourcePaths.Add("ac@4", "attack_assassin");
		resourcePaths.Add("ac@5", "attack_lancer@lancemaster");
		resourcePaths.Add("ac@6", "attack_mage");
		resourcePaths.Add("ac@7", "attack_magician@sorcerer");
		resourcePaths.Add("ac@8", "attack_marker@sniper");
		resourcePaths.Add("ac@9", "attack_sharpShooter@wildShooter");
		resourcePaths.Add("ac@10", "attack_soldier");
		resourcePaths.Add("ac@11", "attack_warrior@swordmaster");
		resourcePaths.Add("ac@12", "attack_wizard@sage");
		resourcePaths.Add("ac@13", "attacked_soldier");
		resourcePaths.Add("ac@14", "attacked_archer");
		resourcePaths.Add("ac@15", "attacked_mage");
		resourcePaths.Add("ac@16", "attacked_magician@sorcerer");
		resourcePaths.Add("ac@17", "attacked_wizard@sage");
		resourcePaths.Add("ac@18", "gate_attacked");
		resourcePaths.Add("ac@19", "result");
		resourcePaths.Add("ac@20", "stage_clear");
		resourcePaths.Add("ac@21", "stage_fail");
		resourcePaths.Add("ac@22", "unit_levelup");
		resourcePaths.Add("ac@37", "skill_intro");
		resourcePaths.Add("ac@23", "assassin_skill_1");
		resourcePaths.Add("ac@24", "assassin_skill_2");
		resourcePaths.Add("ac@29", "defender_skill_1");
		resourcePaths.Add("ac@30", "defender_skill_2");
		resourcePaths.Add("ac@35", "witch_skill_1");
		resourcePaths.Add("ac@36", "witch_skill_2");
		resourcePaths.Add("ac@38", "bgm_etc");
		resourcePaths.Add("ac@40", "buff_effect");
		resourcePaths.Add("ac@42", "capsule_cure");
		resourcePaths.Add("ac@43", "capsule_fire");
		resourcePaths.Add("ac@44", "capsule_ice");
		resourcePaths.Add("ac@45", "capsule_install");
		resourcePaths.Add("ac@46", "capsule_mana");
		resourcePaths.Add("ac@47", "capsule_poison");
		resourcePaths.Add("ac@48", "capsule_shock");
		resourcePaths.Add("ac@49", "capsule_soul");
		resourcePaths.Add("ac@50", "capsule_stone");
		resourcePaths.Add("ac@51", "bgm4");
		resourcePaths.Add("ac@52", "summoner_skill_1");
		resourcePaths.Add("ac@53", "summoner_skill_2");
				
		
		// Each vc@ value is the integer value of an ACTOR_CHARACTER member followed by a suffix.
		// For a member whose value were 4, vc@0 would map to "4_1". Each character gets _1 to _3;
		// the assassin, witch and defender also get _S1 to _S3.
		resourcePaths.Add("vc@0", System.Convert.ToString((int)global::ACTOR_CHARACTER.SOLDIER) + "_1");
		resourcePaths.Add("vc@1", System.Convert.ToString((int)global::ACTOR_CHARACTER.SOLDIER) + "_2");
		resourcePaths.Add("vc@2", System.Convert.ToString((int)global::ACTOR_CHARACTER.SOLDIER) + "_3");
		resourcePaths.Add("vc@3", System.Convert.ToString((int)global::ACTOR_CHARACTER.LANCE) + "_1");
		resourcePaths.Add("vc@4", System.Convert.ToString((int)global::ACTOR_CHARACTER.LANCE) + "_2");
		resourcePaths.Add("vc@5", System.Convert.ToString((int)global::ACTOR_CHARACTER.LANCE) + "_3");
		resourcePaths.Add("vc@6", System.Convert.ToString((int)global::ACTOR_CHARACTER.SAMURAI) + "_1");
		resourcePaths.Add("vc@7", System.Convert.ToString((int)global::ACTOR_CHARACTER.SAMURAI) + "_2");
		resourcePaths.Add("vc@8", System.Convert.ToString((int)global::ACTOR_CHARACTER.SAMURAI) + "_3");
		resourcePaths.Add("vc@9", System.Convert.ToString((int)global::ACTOR_CHARACTER.ARCHER) + "_1");
		resourcePaths.Add("vc@10", System.Convert.ToString((int)global::ACTOR_CHARACTER.ARCHER) + "_2");
		resourcePaths.Add("vc@11", System.Convert.ToString((int)global::ACTOR_CHARACTER.ARCHER) + "_3");
		resourcePaths.Add("vc@12", System.Convert.ToString((int)global::ACTOR_CHARACTER.MAGE) + "_1");
		resourcePaths.Add("vc@13", System.Convert.ToString((int)global::ACTOR_CHARACTER.MAGE) + "_2");
		resourcePaths.Add("vc@14", System.Convert.ToString((int)global::ACTOR_CHARACTER.MAGE) + "_3");
		resourcePaths.Add("vc@15", System.Convert.ToString((int)global::ACTOR_CHARACTER.SUPPORT) + "_1");
		resourcePaths.Add("vc@16", System.Convert.ToString((int)global::ACTOR_CHARACTER.SUPPORT) + "_2");
		resourcePaths.Add("vc@17", System.Convert.ToString((int)global::ACTOR_CHARACTER.SUPPORT) + "_3");
		resourcePaths.Add("vc@18", System.Convert.ToString((int)global::ACTOR_CHARACTER.SHARPSHOOTER) + "_1");
		resourcePaths.Add("vc@19", System.Convert.ToString((int)global::ACTOR_CHARACTER.SHARPSHOOTER) + "_2");
		resourcePaths.Add("vc@20", System.Convert.ToString((int)global::ACTOR_CHARACTER.SHARPSHOOTER) + "_3");
		resourcePaths.Add("vc@21", System.Convert.ToString((int)global::ACTOR_CHARACTER.MARKER) + "_1");
		resourcePaths.Add("vc@22", System.Convert.ToString((int)global::ACTOR_CHARACTER.MARKER) + "_2");
		resourcePaths.Add("vc@23", System.Convert.ToString((int)global::ACTOR_CHARACTER.MARKER) + "_3");
		resourcePaths.Add("vc@24", System.Convert.ToString((int)global::ACTOR_CHARACTER.PALADIN) + "_1");
		resourcePaths.Add("vc@25", System.Convert.ToString((int)global::ACTOR_CHARACTER.PALADIN) + "_2");
		resourcePaths.Add("vc@26", System.Convert.ToString((int)global::ACTOR_CHARACTER.PALADIN) + "_3");
		resourcePaths.Add("vc@27", System.Convert.ToString((int)global::ACTOR_CHARACTER.KNIGHT) + "_1");
		resourcePaths.Add("vc@28", System.Convert.ToString((int)global::ACTOR_CHARACTER.KNIGHT) + "_2");
		resourcePaths.Add("vc@29", System.Convert.ToString((int)global::ACTOR_CHARACTER.KNIGHT) + "_3");
		resourcePaths.Add("vc@30", System.Convert.ToString((int)global::ACTOR_CHARACTER.CLERIC) + "_1");
		resourcePaths.Add("vc@31", System.Convert.ToString((int)global::ACTOR_CHARACTER.CLERIC) + "_2");
		resourcePaths.Add("vc@32", System.Convert.ToString((int)global::ACTOR_CHARACTER.CLERIC) + "_3");
		resourcePaths.Add("vc@33", System.Convert.ToString((int)global::ACTOR_CHARACTER.WIZARD) + "_1");
		resourcePaths.Add("vc@34", System.Convert.ToString((int)global::ACTOR_CHARACTER.WIZARD) + "_2");
		resourcePaths.Add("vc@35", System.Convert.ToString((int)global::ACTOR_CHARACTER.WIZARD) + "_3");
		resourcePaths.Add("vc@36", System.Convert.ToString((int)global::ACTOR_CHARACTER.SAGE) + "_1");
		resourcePaths.Add("vc@37", System.Convert.ToString((int)global::ACTOR_CHARACTER.SAGE) + "_2");
		resourcePaths.Add("vc@38", System.Convert.ToString((int)global::ACTOR_CHARACTER.SAGE) + "_3");
		resourcePaths.Add("vc@39", System.Convert.ToString((int)global::ACTOR_CHARACTER.SORCERER) + "_1");
		resourcePaths.Add("vc@40", System.Convert.ToString((int)global::ACTOR_CHARACTER.SORCERER) + "_2");
		resourcePaths.Add("vc@41", System.Convert.ToString((int)global::ACTOR_CHARACTER.SORCERER) + "_3");
		resourcePaths.Add("vc@42", System.Convert.ToString((int)global::ACTOR_CHARACTER.MAGICIAN) + "_1");
		resourcePaths.Add("vc@43", System.Convert.ToString((int)global::ACTOR_CHARACTER.MAGICIAN) + "_2");
		resourcePaths.Add("vc@44", System.Convert.ToString((int)global::ACTOR_CHARACTER.MAGICIAN) + "_3");
		resourcePaths.Add("vc@45", System.Convert.ToString((int)global::ACTOR_CHARACTER.ASSASSIN) + "_1");
		resourcePaths.Add("vc@46", System.Convert.ToString((int)global::ACTOR_CHARACTER.ASSASSIN) + "_2");
		resourcePaths.Add("vc@47", System.Convert.ToString((int)global::ACTOR_CHARACTER.ASSASSIN) + "_3");
		resourcePaths.Add("vc@48", System.Convert.ToString((int)global::ACTOR_CHARACTER.ASSASSIN) + "_S1");
		resourcePaths.Add("vc@49", System.Convert.ToString((int)global::ACTOR_CHARACTER.ASSASSIN) + "_S2");
		resourcePaths.Add("vc@50", System.Convert.ToString((int)global::ACTOR_CHARACTER.ASSASSIN) + "_S3");
		resourcePaths.Add("vc@51", System.Convert.ToString((int)global::ACTOR_CHARACTER.WITCH) + "_1");
		resourcePaths.Add("vc@52", System.Convert.ToString((int)global::ACTOR_CHARACTER.WITCH) + "_2");
		resourcePaths.Add("vc@53", System.Convert.ToString((int)global::ACTOR_CHARACTER.WITCH) + "_3");
		resourcePaths.Add("vc@54", System.Convert.ToString((int)global::ACTOR_CHARACTER.WITCH) + "_S1");
		resourcePaths.Add("vc@55", System.Convert.ToString((int)global::ACTOR_CHARACTER.WITCH) + "_S2");
		resourcePaths.Add("vc@56", System.Convert.ToString((int)global::ACTOR_CHARACTER.WITCH) + "_S3");
		resourcePaths.Add("vc@57", System.Convert.ToString((int)global::ACTOR_CHARACTER.DEFENDER) + "_1");
		resourcePaths.Add("vc@58", System.Convert.ToString((int)global::ACTOR_CHARACTER.DEFENDER) + "_2");
		resourcePaths.Add("vc@59", System.Convert.ToString((int)global::ACTOR_CHARACTER.DEFENDER) + "_3");
		resourcePaths.Add("vc@60", System.Convert.ToString((int)global::ACTOR_CHARACTER.DEFENDER) + "_S1");
		resourcePaths.Add("vc@61", System.Convert.ToString((int)global::ACTOR_CHARACTER.DEFENDER) + "_S2");
		resourcePaths.Add("vc@62", System.Convert.ToString((int)global::ACTOR_CHARACTER.DEFENDER) + "_S3");

		// The summoner entries take vc@85 to vc@90 and are inserted before vc@63 to vc@84 below,
		// so insertion order does not follow the index. The summoner also gets _S1 to _S3.
		resourcePaths.Add("vc@85", System.Convert.ToString((int)global::ACTOR_CHARACTER.SUMMONER) + "_1");
		resourcePaths.Add("vc@86", System.Convert.ToString((int)global::ACTOR_CHARACTER.SUMMONER) + "_2");
		resourcePaths.Add("vc@87", System.Convert.ToString((int)global::ACTOR_CHARACTER.SUMMONER) + "_3");
		resourcePaths.Add("vc@88", System.Convert.ToString((int)global::ACTOR_CHARACTER.SUMMONER) + "_S1");
		resourcePaths.Add("vc@89", System.Convert.ToString((int)global::ACTOR_CHARACTER.SUMMONER) + "_S2");
		resourcePaths.Add("vc@90", System.Convert.ToString((int)global::ACTOR_CHARACTER.SUMMONER) + "_S3");
		
		// vc@63 to vc@84 map to plain names, "1" to "16" and "L1" to "L6", with no character
		// prefix.
		resourcePaths.Add("vc@63", "1");
		resourcePaths.Add("vc@64", "2");
		resourcePaths.Add("vc@65", "3");
		resourcePaths.Add("vc@66", "4");
		resourcePaths.Add("vc@67", "5");
		resourcePaths.Add("vc@68", "6");
		resourcePaths.Add("vc@69", "7");
		resourcePaths.Add("vc@70", "8");
		resourcePaths.Add("vc@71", "9");
		resourcePaths.Add("vc@72", "10");
		resourcePaths.Add("vc@73", "11");
		resourcePaths.Add("vc@74", "12");
		resourcePaths.Add("vc@75", "13");
		resourcePaths.Add("vc@76", "14");
		resourcePaths.Add("vc@77", "15");
		resourcePaths.Add("vc@78", "16");
		resourcePaths.Add("vc@79", "L1");
		resourcePaths.Add("vc@80", "L2");
		resourcePaths.Add("vc@81", "L3");
		resourcePaths.Add("vc@82", "L4");
		resourcePaths.Add("vc@83", "L5");
		resourcePaths.Add("vc@84", "L6");
		
	}

	/// <summary>
	/// Resolves the singleton lazily. It reuses a ResourceLoadManager already in the scene, or else
	/// creates a GameObject and adds one. AddComponent runs Awake at once on the new active object,
	/// so the path table is filled before the getter returns.
	/// </summary>
	public static ResourceLoadManager Instance
	{
		get
		{
			if (null == instance)
			{
				instance = FindObjectOfType(typeof(ResourceLoadManager)) as ResourceLoadManager;
				if (null == instance)
				{
					instance = new GameObject("ResourceLoadManager").AddComponent<ResourceLoadManager>();
				}
			}
			return instance;
		}
	}

	void Awake()
	{
		// Keeps the object across scene loads so the cache and the path table outlive each scene.
		// Initialize must run here, before any lookup reads resourcePaths.
		DontDestroyOnLoad(this);
		Initialize();
	}
	
	/// <summary>
	/// Walks every Renderer under the object, including inactive ones because of the true argument,
	/// and reads the main texture of each shared material. A null argument returns at once; that is
	/// how null or non-GameObject cache entries pass through the preload loop.
	/// </summary>
	public void PreloadTexture(GameObject tarObj)
	{
		if (tarObj == null)
			return;
		
		// case-by-case pre-load material with texture.
		Renderer[] renderers = tarObj.GetComponentsInChildren<Renderer>(true);
		foreach(Renderer r in renderers)
		{
			// Renderers with no material slots are skipped here; null slots inside the array are
			// skipped below.
			if (r.sharedMaterials == null || r.sharedMaterials.Length <= 0)
				continue;
			
			foreach (Material m in r.sharedMaterials)
			{
				if (m == null)	// 빈 머티리얼 슬롯
					continue;
				Texture t = m.mainTexture;
			}
		}
	}
	
	/// <summary>
	/// Drops every cached reference, whether keyed or path-based, so later lookups go back to
	/// Resources.Load. Entries added only by the preload routine, such as scout_popup, have no
	/// entry in resourcePaths. After a clear, they are available again only when the preload
	/// routine adds them back.
	/// </summary>
	public void ReleaseAllResource()
	{
		resouces.Clear();
	}
	
	/// <summary>
	/// Starts the preload as a coroutine on this object and returns at once. The cache is cleared
	/// right away but refilled only from the next frame on.
	/// </summary>
	public void PreLoadResource(int sceneNum)
	{
		StartCoroutine(PreLoadResourceRoutine(sceneNum));
	}
	
	private IEnumerator PreLoadResourceRoutine(int sceneNum)
	{
		// Clearing first is what lets the Adds below succeed. Dictionary.Add throws on a key
		// already present, so a second run would fail at AchievementEventUI if the cache still
		// held it.
		ReleaseAllResource();
		// Waits one frame between the clear and the loads.
		yield return null;

		// add resource
		resouces.Add("AchievementEventUI", Resources.Load("UI/AchievementEventUI") as GameObject);
		
		// Per-scene sets. Title adds nothing beyond the entry above. Shop, Upgrade and MainMenu
		// add only scout_popup, and StageSelect adds it plus Stage Loading. Stage loads
		// illustrations, units and battle UI. Each value goes through as GameObject, so an asset
		// of another type is cached as null.
		switch(sceneNum)
		{
		case SceneNumber_.Title:
			break;
		case SceneNumber_.Stage:
			// Most keys here mirror resourcePaths keys, so later GetResourceObject calls for them
			// hit the cache instead of loading. LevelUpConfirmPopup and MonsterInfoPopup are
			// cached only here, since they have no path entry.
			resouces.Add("Illust@soldier", Resources.Load("UI/common/CharacterImg/soldier") as GameObject);
			resouces.Add("Illust@archer", Resources.Load("UI/common/CharacterImg/archer") as GameObject);
			resouces.Add("Illust@mage", Resources.Load("UI/common/CharacterImg/mage") as GameObject);
			resouces.Add("Illust@warrior", Resources.Load("UI/common/CharacterImg/warrior") as GameObject);
			resouces.Add("Illust@swordmaster", Resources.Load("UI/common/CharacterImg/swordmaster") as GameObject);
			resouces.Add("Illust@dualShooter", Resources.Load("UI/common/CharacterImg/dualShooter") as GameObject);
			resouces.Add("Illust@wildShooter", Resources.Load("UI/common/CharacterImg/wildShooter") as GameObject);
			resouces.Add("Illust@marker", Resources.Load("UI/common/CharacterImg/marker") as GameObject);
			resouces.Add("Illust@sniper", Resources.Load("UI/common/CharacterImg/sniper") as GameObject);
			resouces.Add("Illust@assassin", Resources.Load("UI/common/CharacterImg/assassin") as GameObject);
			resouces.Add("Illust@sage", Resources.Load("UI/common/CharacterImg/sage") as GameObject);
			resouces.Add("Illust@wizard", Resources.Load("UI/common/CharacterImg/wizard") as GameObject);
			resouces.Add("Illust@lancer", Resources.Load("UI/common/CharacterImg/lancer") as GameObject);
			resouces.Add("Illust@lancemaster", Resources.Load("UI/common/CharacterImg/lancemaster") as GameObject);
			resouces.Add("Illust@witch", Resources.Load("UI/common/CharacterImg/witch") as GameObject);
			resouces.Add("Illust@sorcerer", Resources.Load("UI/common/CharacterImg/sorcerer") as GameObject);
		
			resouces.Add("Unit@soldier", Resources.Load("Units/soldier") as GameObject);
			resouces.Add("Unit@warrior", Resources.Load("Units/warrior") as GameObject);
			resouces.Add("Unit@swordmaster", Resources.Load("Units/swordmaster") as GameObject);
			resouces.Add("Unit@lancer", Resources.Load("Units/lancer") as GameObject);
			resouces.Add("Unit@lancemaster", Resources.Load("Units/lancemaster") as GameObject);
			resouces.Add("Unit@archer", Resources.Load("Units/archer") as GameObject);
			resouces.Add("Unit@dualshooter", Resources.Load("Units/dualshooter") as GameObject);
			resouces.Add("Unit@wildShooter", Resources.Load("Units/wildShooter") as GameObject);
			resouces.Add("Unit@marker", Resources.Load("Units/marker") as GameObject);
			resouces.Add("Unit@sniper", Resources.Load("Units/sniper") as GameObject);
			resouces.Add("Unit@mage", Resources.Load("Units/mage") as GameObject);
			resouces.Add("Unit@magician", Resources.Load("Units/magician") as GameObject);
			resouces.Add("Unit@sorcerer", Resources.Load("Units/sorcerer") as GameObject);
			resouces.Add("Unit@wizard", Resources.Load("Units/wizard") as GameObject);
			resouces.Add("Unit@sage", Resources.Load("Units/sage") as GameObject);
			resouces.Add("Unit@assassin", Resources.Load("Units/assassin") as GameObject);
			resouces.Add("Unit@witch", Resources.Load("Units/witch") as GameObject);
			
			resouces.Add("ConfirmPopup", Resources.Load("UI/ConfirmPopup") as GameObject);
			resouces.Add("LevelUpConfirmPopup", Resources.Load("UI/LevelUpConfirmPopup") as GameObject);
			resouces.Add("RangeCircle", Resources.Load("UI/common/RangeCircle") as GameObject);
			resouces.Add("MonsterInfoPopup", Resources.Load("UI/MonsterInfoPopup") as GameObject);
			break;
		case SceneNumber_.Shop:
			resouces.Add("scout_popup", Resources.Load("UI/common/scout_popup") as GameObject);
			break;
		case SceneNumber_.Upgrade:
			resouces.Add("scout_popup", Resources.Load("UI/common/scout_popup") as GameObject);
			break;
		case SceneNumber_.StageSelect:
			resouces.Add("scout_popup", Resources.Load("UI/common/scout_popup") as GameObject);
			resouces.Add("Stage Loading", Resources.Load("UI/common/Stage Loading") as GameObject);
			break;
		case SceneNumber_.MainMenu:
			resouces.Add("scout_popup", Resources.Load("UI/common/scout_popup") as GameObject);
			break;
		}
		
		// Runs after all loads, so every cached entry is walked, including AchievementEventUI.
		// Entries that are not GameObjects reach PreloadTexture as null and are skipped. The loop
		// does not modify the dictionary, which enumerating it requires.
		foreach(KeyValuePair<string, Object> entry in resouces)
		{
			PreloadTexture(entry.Value as GameObject);
		}
	}
	
	/// <summary>
	/// Returns the registered path, or null when the key is unknown. Lookups are exact and
	/// case-sensitive.
	/// </summary>
	public string GetResourcePath(string key)
	{
		string path;
		if (resourcePaths.TryGetValue(key, out path))
			return path;
		
		return null;
	}
		
	/// <summary>
	/// Cache-first load by logical key. On a miss, the key is resolved through GetResourcePath,
	/// loaded with the given type and stored even if the result is null. The type matters only on
	/// the first call for a key; later calls return the cached object whatever type they ask for.
	/// </summary>
	public Object GetResourceObject(string key, System.Type type)
	{
		Object obj = null;
		
		if (!resouces.TryGetValue(key, out obj))
		{
			obj = Resources.Load(GetResourcePath(key), type);
			// Stores under the key, not the path. This keeps these entries apart from those made
			// by GetResourceObjectFromPath, unless a key and a path are the same string.
			resouces.Add(key, obj);
		}
			
		return obj;
	}
	
	/// <summary>
	/// Loads from an asset bundle using the same key table but bypasses the cache, so each call
	/// asks the bundle again. The bundle is not stored here.
	/// </summary>
	public Object GetObjectFromAB(AssetBundle bundle, string key, System.Type type)
	{
		return bundle.Load(GetResourcePath(key), type);
	}
	
	/// <summary>
	/// Untyped overload; whichever call reaches a key first decides which object is cached for it.
	/// </summary>
	public Object GetResourceObject(string key)
	{
		return GetResourceObject(key, typeof(Object));
	}
	
	/// <summary>
	/// Returns null when the cached object is null or is not a GameObject, for example an audio
	/// clip stored under the key.
	/// </summary>
	public GameObject GetResourceGameObject(string key)
	{
		return GetResourceObject(key) as GameObject;
	}
	
	/// <summary>
	/// Follows the same cache-first rule as GetResourceObject. Here the raw Resources path is both
	/// the load argument and the cache key, so no resourcePaths entry is needed.
	/// </summary>
	public Object GetResourceObjectFromPath(string path, System.Type type)
	{
		Object obj = null;
		
		if (!resouces.TryGetValue(path, out obj))
		{
			obj = Resources.Load(path, type);
			resouces.Add(path, obj);
		}
			
		return obj;
	}
	
	public Object GetResourceObjectFromPath(string path)
	{
		return GetResourceObjectFromPath(path, typeof(Object));
	}
	
	/// <summary>
	/// Returns null when the object at the path is missing or is not a GameObject.
	/// </summary>
	public GameObject GetResourceGameObjectFromPath(string path)
	{
		return GetResourceObjectFromPath(path) as GameObject;
	}
	
	/// <summary>
	/// Builds a logical key in two steps: unitType picks the base name, then kind adds a prefix.
	/// Example: WARRIOR_1 with kind Unit gives "swordmaster", then "Unit@swordmaster", which
	/// Initialize registers as Units/swordmaster. An unmatched unitType leaves key null, and
	/// concatenation then yields only the prefix, such as "Unit@". An unmatched kind returns the
	/// base name with no prefix.
	/// </summary>
	public string GetUnitResourceKey(int unitType, int kind)
	{
		string key = null;
		
		switch(unitType)
		{
		// soldier
		case (int)Datas.Character.egroup.SOLDIER:
		key = "soldier";
		break;
		// warrior
		case (int)Datas.Character.egroup.WARRIOR:
		key = "warrior";
		break;
		// Subclass values map to their own names, not to the base group's name.
		case (int)Datas.Character.egroup.WARRIOR_1:
		key = "swordmaster";
		break;
		
		// lancer
		case (int)Datas.Character.egroup.LANCE:
		key = "lancer";
		break;
		case (int)Datas.Character.egroup.LANCE_1:
		key = "lancemaster";
		break;
		
		// hunter
		case (int)Datas.Character.egroup.ARCHER:
		key = "archer";
		break;
		case (int)Datas.Character.egroup.ARCHER_0:
		key = "dualshooter";
		break;
		case (int)Datas.Character.egroup.ARCHER_1:
		key = "wildshooter";
		break;
		case (int)Datas.Character.egroup.ARCHER_2:
		key = "marker";
		break;
		case (int)Datas.Character.egroup.ARCHER_3:
		key = "sniper";
		break;
		
		// mage
		case (int)Datas.Character.egroup.MAGE:
		key = "mage";
		break;
		case (int)Datas.Character.egroup.MAGE_1:
		key = "magician";
		break;
		case (int)Datas.Character.egroup.MAGE_2:
		key = "sorcerer";
		break;
		case (int)Datas.Character.egroup.MAGE_3:
		key = "wizard";
		break;
		case (int)Datas.Character.egroup.MAGE_4:
		key = "sage";
		break;
		
		// supporter
		case (int)Datas.Character.egroup.SUPPORT_0:
		key = "assassin";
		break;
		case (int)Datas.Character.egroup.SUPPORT_1:
		key = "witch";
		break;
			
		// SUPPORT itself maps to defender, while SUPPORT_0, SUPPORT_1 and SUPPORT_2 map to
		// assassin, witch and summoner.
		case (int)Datas.Character.egroup.SUPPORT:
		key = "defender";
		break;

		case (int)Datas.Character.egroup.SUPPORT_2:
		key = "summoner";
		break;
			
		// lichking, tree, ifrit, iceBat
		case (int)Datas.Character.egroup.LICHKING:
		key = "lichking";
		break;
		case (int)Datas.Character.egroup.ENT:
		key = "ent";
		break;
		case (int)Datas.Character.egroup.IFRIT:
		key = "ifrit";
		break;
		// ICEBAT uses the name frieze, matching the Illust@frieze key in the path table.
		case (int)Datas.Character.egroup.ICEBAT:
		key = "frieze";
		break;
		}
		
		// Each prefix ends in @, so the result has the same shape as the keys registered in
		// Initialize and can go straight to GetResourceObject.
		switch(kind)
		{
		case (int)Datas.Character.ClassCharacter.Unit:
			key = "Unit@" + key;
			break;
		case (int)Datas.Character.ClassCharacter.Illust:
			key = "Illust@" + key;
			break;
		case (int)Datas.Character.ClassCharacter.Illust2:
			key = "Illust2@" + key;
			break;
		case (int)Datas.Character.ClassCharacter.Preview:
			key = "Preview@" + key;
			break;
		}

		return key;
	}
}
