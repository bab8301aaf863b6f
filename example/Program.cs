// The start: does Unity's part. Builds the scene in code, as the Unity scene holds it, runs frames and takes typed taps:
// "tap NAME" taps the screen over the first active object whose name starts with NAME, "wait SECONDS" runs the game that long.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the scene by hand and drives the game from the console; each new GameObject adds itself
/// to Host's scene list as it is built.
/// </summary>
public static class Scene {
	/// <summary>
	/// The parent is set before the position, so x, y and z are relative to the parent; a null
	/// parent makes a root object.
	/// </summary>
	static GameObject f_Object(string _name, GameObject _parent, float _x, float _y, float _z = 0) {
		var _obj = new GameObject(_name);
		_obj.transform.parent = _parent?.transform;
		_obj.transform.localPosition = new Vector3(_x, _y, _z);
		return _obj;
	}

	static T f_Add<T>(string _name, GameObject _parent, float _x, float _y, float _z = 0) where T : Component, new() {
		return f_Object(_name, _parent, _x, _y, _z).AddComponent<T>();
	}

	static BoxCollider f_Box(GameObject _obj, float _w, float _h) {
		var _box = _obj.AddComponent<BoxCollider>();
		_box.size = new Vector3(_w, _h, 1);
		return _box;
	}

	static AnimationCurve f_Curve(float _from, float _to) { return new AnimationCurve(new Keyframe(0, _from), new Keyframe(1, _to)); }

	/// <summary>
	/// Buttons sit at z -5, and the raycast picks the hit box with the lowest z, so a button wins
	/// over the finish panel at -3 and over objects built at 0.
	/// </summary>
	static C_ButData f_Button(string _name, GameObject _parent, Enums.ButType _type, float _x, float _y) {
		var _but = f_Add<C_ButData>(_name, _parent, _x, _y, -5);
		_but.me_butType = _type;
		_but.m_scale = 0.9f;
		f_Box(_but.gameObject, 0.3f, 0.3f);
		return _but;
	}

	/// <summary>
	/// Each gun sits at y -1.1, and its barrel is a child 0.05 above it; shots start from the
	/// barrel, and the barrel turns to aim.
	/// </summary>
	static C_Weapon f_Gun(string _name, GameObject _parent, Enums.Gun _gun, float _x, GameObject _shot, C_Audio _audio) {
		var _weapon = f_Add<C_Weapon>(_name, _parent, _x, -1.1f);
		_weapon.me_gun = _gun;
		_weapon._dulo = f_Object(_name + "Dulo", _weapon.gameObject, 0, 0.05f).transform;
		_weapon._objFire = _shot;
		_weapon.mc_audio = _audio;
		return _weapon;
	}

	public static C_View f_Build() {
		// Clears the scene list and the clock first, because every GameObject constructor
		// registers itself with Host.
		Host.f_Reset();
		// Camera.main is the first live Camera, so building it first makes it the camera that taps
		// are mapped through.
		f_Add<Camera>("camera", null, 0, 0, -10);
		var _view = f_Add<C_View>("view", null, 0, 0);
		GameObject _go = _view.gameObject;

		var _audio = _view.mc_audio = _go.AddComponent<C_Audio>();
		_audio.mc_view = _view;
		// Reflection gives every public AudioSource field of C_Audio its own source on the view
		// object.
		foreach (var _f in typeof(C_Audio).GetFields().Where(_f => _f.FieldType == typeof(AudioSource)))
			_f.SetValue(_audio, _go.AddComponent<AudioSource>());
		_audio.ml_clipBax = new List<AudioClip> { new AudioClip { name = "bax" } };

		var _finish = _view.mc_gameFinish = _go.AddComponent<C_GameFinish>();
		_finish.mc_view = _view;
		// The panel is built at local y -2, and f_Screen reports it as shown only once its y rises
		// above that.
		_finish._obj_GameFinish = f_Object("finish", _go, 0, -2, -3);
		f_Box(_finish._obj_GameFinish, 1.4f, 1f);
		_finish.ac_MoveUpX = f_Curve(0, 0);
		_finish.ac_MoveUpY = f_Curve(0, 1);
		_finish.ac_MoveUpScale = f_Curve(0.5f, 1);

		var _number = _view.mc_number = _go.AddComponent<C_Numbers>();
		// Fields with "Cur" in their name, the running score and lives, sit on the view; the rest
		// are children of the finish panel.
		foreach (var _f in typeof(C_Numbers).GetFields().Where(_f => _f.FieldType == typeof(TextMesh)))
			_f.SetValue(_number, f_Add<TextMesh>(_f.Name, _f.Name.Contains("Cur") ? _go : _finish._obj_GameFinish, 0, 0));

		var _lifePlus = _view.mc_lifePlus = _go.AddComponent<C_LifePlus>();
		_lifePlus._obj_LifePlus = f_Add<SpriteRenderer>("lifePlus", _go, 0, 0).gameObject;
		_lifePlus.ac_moveY = f_Curve(0, 1);
		_lifePlus.ac_Scale = f_Curve(0, 1);
		_lifePlus.ac_Opacity = f_Curve(1, 0);

		var _moving = _view.mc_moving = _go.AddComponent<C_Moving>();
		_moving.mc_view = _view;
		_moving.mc_number = _number;
		_moving._objField = f_Object("field", _go, 0, 0);
		for (int i = 0; i < 3; i++) {
			// Three UFO templates with no parent. Marked as prefabs, they get no messages and are
			// not found by tag, so only copies made from them with Instantiate are live.
			var _nlo = f_Add<C_NLO>("nlo" + i, null, 0, 0);
			_nlo.gameObject.tag = "nlo";
			_nlo.m_spRen = _nlo.gameObject.AddComponent<SpriteRenderer>();
			_nlo.m_spRen.sprite = new Sprite { name = "nlo" + i };
			_nlo.m_spAffected = new Sprite { name = "nloAffected" + i };
			_nlo._boxCollider = f_Box(_nlo.gameObject, 0.3f, 0.3f);
			Host.f_Prefab(_nlo.gameObject);
			_moving.ml_NLO.Add(_nlo.gameObject);
		}
		var _combo = f_Add<C_ComboText>("combo", null, 0, 0);
		_combo.m_text = _combo.gameObject.AddComponent<TextMesh>();
		Host.f_Prefab(_combo.gameObject);
		_moving._comboText = _combo.gameObject;
		_view._butPlay = f_Button("play", _go, Enums.ButType.play, 0, 0).gameObject;
		_moving._butStop = f_Button("stop", _go, Enums.ButType.stop, 0.6f, 1.15f).gameObject;
		_moving.mc_StepLevelText = f_Add<C_StepLevelText>("level", _go, 0, 0.8f);
		_moving.mc_StepLevelText.m_text = _moving.mc_StepLevelText.gameObject.AddComponent<TextMesh>();

		_view._spRenSound = f_Button("sound", _go, Enums.ButType.sound, -0.2f, -1.2f).gameObject.AddComponent<SpriteRenderer>();
		_view._spRenMusic = f_Button("music", _go, Enums.ButType.music, 0.2f, -1.2f).gameObject.AddComponent<SpriteRenderer>();
		_view._spSoundOn = new Sprite { name = "soundOn" };
		_view._spSoundOff = new Sprite { name = "soundOff" };
		_view._spMusicOn = new Sprite { name = "musicOn" };
		_view._spMusicOff = new Sprite { name = "musicOff" };

		// Both guns share this one shot template. Its effect child starts inactive, and
		// Instantiate copies that flag, so each shot's effect also starts hidden.
		var _shot = f_Add<C_Fire>("shot", null, 0, 0);
		_shot._objFire = f_Object("fire", _shot.gameObject, 0, 0);
		_shot._objEffect = f_Object("effect", _shot.gameObject, 0, 0);
		_shot._objEffect.SetActive(false);
		Host.f_Prefab(_shot.gameObject);
		var _weapons = _view.mc_weaponManager = _go.AddComponent<C_WeaponManager>();
		_weapons.mc_weaponLeft = f_Gun("gunLeft", _go, Enums.Gun.left, -0.6f, _shot.gameObject, _audio);
		_weapons.mc_weaponRight = f_Gun("gunRight", _go, Enums.Gun.right, 0.6f, _shot.gameObject, _audio);
		return _view;
	}

	// Taps the screen over the first active object whose name starts with the given name.
	public static bool f_Tap(string _name) {
		// f_Live keeps creation order and skips templates, so "tap nlo" hits the first live copy,
		// named like "nlo1(Clone)", and "tap gun" hits gunLeft.
		GameObject _obj = Host.f_Live().FirstOrDefault(o => o.name.StartsWith(_name));
		// Host.f_Tap maps the point to screen pixels and runs one frame with the press down, so
		// C_View.Update sees the tap.
		if (_obj != null) Host.f_Tap(_obj.transform.position);
		return _obj != null;
	}

	// What the screen shows.
	public static string f_Screen(C_View _view) {
		C_Numbers _n = _view.mc_number;
		string _text = "score " + _n._textScoreCur.text + "  lives " + _n._textLifeCur.text;
		// The level label is listed only while its text is non-empty; C_StepLevelText clears it
		// after m_timeShow seconds.
		if (_view.mc_moving.mc_StepLevelText.m_text.text != "") _text += "  " + _view.mc_moving.mc_StepLevelText.m_text.text;
		if (_view.mc_gameFinish._obj_GameFinish.transform.localPosition.y > -2)
			_text += "\nfinish panel: score " + _n._textScoreFinish.text + "  time " + _n._textTimeFinish.text + "  best " + _n._textScoreMax.text;
		foreach (GameObject _nlo in GameObject.FindGameObjectsWithTag("nlo")) _text += "\nufo " + _nlo.name + " " + _nlo.transform.position;
		_text += "\nbuttons:";
		// Hidden buttons drop out because f_Live skips inactive objects.
		foreach (GameObject _obj in Host.f_Live().Where(o => o.GetComponent<C_ButData>() != null)) _text += " " + _obj.name;
		return _text + "\nmusic " + (_view.mc_audio.au_music.isPlaying ? "playing" : "off");
	}

	static void Main() {
		C_View _view = f_Build();
		// One frame runs first, so Awake and Start run, and C_Numbers shows the stored best,
		// before the first screen is printed.
		Host.f_Frame(Host.M_STEP);
		Console.WriteLine(f_Screen(_view));
		for (string _line; (_line = Console.ReadLine()) != null;) {
			// Lines with fewer than two words are skipped with no reply and no new screen.
			string[] _words = _line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (_words.Length < 2) continue;
			// Runs 0.02 s frames until the span is covered, so "wait 1" runs 50 frames; the number
			// is read with a dot as the decimal mark whatever the locale.
			if (_words[0] == "wait") Host.f_Run(float.Parse(_words[1], CultureInfo.InvariantCulture));
			else if (_words[0] != "tap" || !f_Tap(_words[1])) Console.WriteLine("? tap NAME | wait SECONDS");
			Console.WriteLine(f_Screen(_view));
		}
	}
}
