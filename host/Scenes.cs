/*
 * Builds the start screen and levels 1 to 4 in code, one GameObject at a time, and sets the fields
 * of the game's scripts as a saved scene would set them. Register links each scene name to a
 * builder, so Engine can build a scene again whenever it is loaded. The start scene holds the data
 * and sound objects and the plane-select, option and control panels. A level builds the player,
 * HUD, end and pause panels, and pooled prefabs made with Engine.MakePrefab, and scales enemy
 * counts and the boss by the level number n. Small helpers create objects, sprites, colliders and
 * UI components with their parents set.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Test;

namespace GameHost
{
    /// <summary>Builds the game's scenes in code, wired as Unity's inspector would wire them.</summary>
    public static class Scenes
    {
        /// <summary>
        /// Each table is indexed by plane 0 to 3. The plane-select screen and every level's
        /// GameController both read these same tables, so plane i has the same stats in both.
        /// </summary>
        static readonly int[] Energy = { 100, 150, 200, 250 }, Power = { 10, 15, 20, 25 }, Speed = { 5, 6, 7, 8 }, Medals = { 0, 5, 10, 20 };
        static readonly float[] Price = { 0f, 0.99f, 1.99f, 2.99f };
        /// <summary>
        /// The order of this list gives each item's index in HandleItem.list_ItemSprite.
        /// </summary>
        static readonly string[] Items = { DataGame.ITEM0_BADGES, DataGame.ITEM1_DOUBLEBULLET, DataGame.ITEM2_HP,
            DataGame.ITEM3_LASERWEAPON, DataGame.ITEM4_PROTECTSHIELD, DataGame.ITEM5_SOCKET, DataGame.ITEM6_TEAMMATE };

        public static void Register()
        {
            Engine.RegisterScene("sceneStart", BuildStart);
            for (int i = 1; i <= 4; i++)
            {
                // Each lambda captures its own copy of n. Capturing i would give every builder the
                // loop's final value, 5.
                int n = i;
                Engine.RegisterScene("level" + n, () => BuildLevel(n));
            }
        }

        // ---- helpers ----
        static GameObject Go(string name, GameObject parent = null, float x = 0, float y = 0)
        {
            var g = new GameObject(name);
            if (parent != null) g.transform.SetParent(parent.transform);
            // The position is set after parenting, so x and y are relative to the parent. z is
            // always 0.
            g.transform.localPosition = new Vector3(x, y, 0);
            return g;
        }
        /// <summary>
        /// Builds a Sprite named name with a size of w by h world units.
        /// </summary>
        static Sprite Sp(string name, float w = 1, float h = 1) => new Sprite(name, new Vector2(w, h));
        static GameObject Spr(string name, GameObject parent, float x, float y, float w, float h, string sprite = null)
        {
            var g = Go(name, parent, x, y);
            // The sprite's name defaults to the object's name.
            g.AddComponent<SpriteRenderer>().sprite = Sp(sprite ?? name, w, h);
            return g;
        }
        /// <summary>
        /// Returns the object it deactivates, so a call can wrap a creation inline.
        /// </summary>
        static GameObject Off(GameObject g) { g.SetActive(false); return g; }
        static void Box(GameObject g, float w, float h, bool trigger)
        {
            var b = g.AddComponent<BoxCollider2D>();
            b.size = new Vector2(w, h);
            b.isTrigger = trigger;
        }
        /// <summary>
        /// Adds the enemy stat component and sets its energy, power and speed.
        /// </summary>
        static infomation_AirCraft Info(GameObject g, int energy, int power, float speed)
        {
            var i = g.AddComponent<infomation_AirCraft>();
            i.i_Energy = energy; i.i_Power = power; i.f_Speed = speed;
            return i;
        }
        static Text Txt(string name, GameObject p, string s = "") { var t = Go(name, p).AddComponent<Text>(); t.text = s; return t; }
        /// <summary>
        /// Passing false leaves the sprite null, which Show prints as "none".
        /// </summary>
        static Image Img(string name, GameObject p, bool sprite = true)
        {
            var i = Go(name, p).AddComponent<Image>();
            if (sprite) i.sprite = Sp(name);
            return i;
        }
        static Button Btn(string name, GameObject p, UnityAction a = null)
        {
            var b = Go(name, p).AddComponent<Button>();
            if (a != null) b.onClick.AddListener(a);
            return b;
        }
        static GameObject Bar(string name, GameObject p) { var g = Go(name, p); g.AddComponent<Scrollbar>(); return g; }
        /// <summary>
        /// The button gets a SetSoundMute script whose onClick_Sound runs on click. The script's
        /// obj_SoundOff is a child image that starts inactive.
        /// </summary>
        static GameObject SoundButton(string name, GameObject p, string off)
        {
            var b = Btn(name, p);
            var m = b.gameObject.AddComponent<SetSoundMute>();
            b.onClick.AddListener(m.onClick_Sound);
            m.obj_SoundOff = Off(Img(off, b.gameObject).gameObject);
            return b.gameObject;
        }
        static void MainCamera(bool box)
        {
            var c = Go("Main Camera");
            // Both scenes tag the camera with TAG_CAMERA_BOX. Bullet hides itself when it leaves a
            // trigger with this tag.
            c.tag = Constrains.TAG_CAMERA_BOX;
            c.transform.position = new Vector3(0, 0, -10);
            var cam = c.AddComponent<Camera>();
            // The stub camera's aspect is 1280/720, so the level box is 2·5·1.78+2 ≈ 19.78 wide
            // and 12 high.
            cam.orthographicSize = 5;
            // a unit wider than the view each way, so what is made at the view's edge is inside it and leaves through it
            if (box) Box(c, 2 * cam.orthographicSize * cam.aspect + 2, 2 * cam.orthographicSize + 2, true);
        }

        // ---- sceneStart ----
        static void BuildStart()
        {
            // DontDestroy receives three singleton objects: DataGame, the music handler and the
            // sound-effect handler. The two handlers each sit on a child with its own AudioSource.
            var dd = Go("DontDestroy");
            var keep = dd.AddComponent<DontDestroy>();
            var data = dd.AddComponent<DataGame>();
            var music = Go("Music", dd); music.AddComponent<AudioSource>();
            var sfx = Go("Sfx", dd); sfx.AddComponent<AudioSource>();
            keep.singletonObjects = new SingletonObject[] { data, music.AddComponent<BackgroundSoundHandle>(), sfx.AddComponent<SoundEffectHandle>() };
            MainCamera(false);

            var sel = Go("SelectAirCraft");
            var hs = sel.AddComponent<HandleSelectAirCraft>();
            hs.anim_Image = sel.AddComponent<Animator>();
            hs.listPlayer = new HandleSelectAirCraft.player[4];
            for (int i = 0; i < 4; i++)
                hs.listPlayer[i] = new HandleSelectAirCraft.player { id = i, spritePlayer = Sp("Plane" + i, 1.2f, 0.6f),
                    iEnergy = Energy[i], iPower = Power[i], iSpeed = Speed[i], iMedal = Medals[i], iPrice = Price[i] };
            hs.img_player = Img("AirCraftImage", sel, false);
            hs.text_myMetal = Txt("Medal", sel);
            hs.text_Energy = Txt("Energy", sel);
            hs.text_Power = Txt("Power", sel);
            hs.text_Speed = Txt("Speed", sel);
            // The Upgrade button is stored as a GameObject as well as wired to a click handler.
            // Its medal-cost text is a child of it.
            var up = Btn("Upgrade", sel, hs.onClick_btnUpgrade);
            hs.btnUpgrade = up.gameObject;
            hs.text_MetalUpgrade = Txt("UpgradeMedal", up.gameObject);
            // The price text is a child of the InApp button, whose click calls onClick_btnInApp.
            hs.text_Inapp = Txt("Price", Btn("InApp", sel, hs.onClick_btnInApp).gameObject);
            Btn("Next", sel, hs.onClick_btnNext);
            Btn("Back", sel, hs.onClick_btnBack);
            Btn("Play", sel, hs.onClick_btnNextScene);

            var opt = Go("Option");
            var ho = opt.AddComponent<HandleOption>();
            // Commands can target these scrollbars by name, for example "set MusicVolume 0.5".
            ho.scrollMusic = Bar("MusicVolume", opt);
            ho.scrollSFX = Bar("SfxVolume", opt);
            Btn("OptionAccept", opt, ho.btn_Accept);

            var pc = Go("PanelControl");
            var hp = pc.AddComponent<HandlePanelControl>();
            // The two choice buttons and their "Selected" images are separate objects. The images
            // are handed to HandlePanelControl.
            Btn("Joystick", pc, hp.onClick_btnJoystick);
            Btn("Touch", pc, hp.onClick_btnTouch);
            Btn("ControlAccept", pc, hp.onClick_btnAccept);
            hp.objJoystick = Img("JoystickSelected", pc).gameObject;
            hp.objTouch = Img("TouchSelected", pc).gameObject;

            SoundButton("Sound", null, "SoundOff");
        }

        // ---- level1 .. level4 ----
        static void BuildLevel(int n)
        {
            // This camera has the trigger box, so player bullets leaving the view hide themselves.
            MainCamera(true);
            Go("EventSystem").AddComponent<EventSystem>();

            // The player starts at x −6, near the left edge of the 17.8-unit-wide view.
            var pl = Go("Player", null, -6, 0);
            pl.tag = Constrains.TAG_ME_PLAYER;
            var pcon = pl.AddComponent<PlayerController>();
            var pcol = pl.AddComponent<PlayerCollider>();
            var shot = pl.AddComponent<ShotBullet>();
            pl.AddComponent<Rigidbody2D>();
            // The laser origin is 0.6 in front of the player. The 18-long beam is centred at x 9,
            // so it reaches from the origin to 18 units ahead. The beam is tagged and has a
            // trigger box, and the laser starts inactive.
            var laserGo = Go("Laser", pl, 0.6f, 0);
            laserGo.AddComponent<Rigidbody2D>();// the beam is a body of its own, not part of the player's
            var beam = Spr("LaserBeam", laserGo, 9, 0, 18, 0.4f);
            beam.tag = Constrains.TAG_BULLETLASER;
            Box(beam, 18, 0.4f, true);
            Off(laserGo);
            pcon.laser = laserGo.AddComponent<Laser>();
            // The guard sprite is a child of the player and starts hidden.
            Off(Spr("Guard", pl, 0, 0, 1.6f, 1.6f));
            var planes = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                // Each plane is a player-tagged child with a solid box. All four start inactive
                // and are passed to GameController through listPlane.
                planes[i] = Spr("Plane" + i, pl, 0, 0, 1.2f, 0.6f);
                planes[i].tag = Constrains.TAG_ME_PLAYER;
                Box(planes[i], 1, 0.6f, false);// the player's box sits on the plane, so a hidden plane takes no contact
                planes[i].AddComponent<PlaneSPController>();
                // Support1 and Support2 are created first, so they are children 0 and 1, which
                // PlaneSPController fires from.
                Off(Spr("Support1", planes[i], -0.8f, 0.7f, 0.6f, 0.3f));
                Off(Spr("Support2", planes[i], -0.8f, -0.7f, 0.6f, 0.3f));
                Off(planes[i]);
            }
            // The same ShotBullet, Laser object and rocket text are shared between
            // PlayerController, PlayerCollider and ShotBullet, so a change made through one is
            // seen by the others.
            pcon.shotBullet = pcol.shotBullet = shot;
            pcol.playerController = pcon;
            pcol.laser = shot.laser = laserGo;

            var joy = Img("Joystick", null);
            var js = joy.gameObject.AddComponent<JoyStick>();
            js.maxDistance = 100;
            // The knob is the joystick image's child. maxDistance is 100.
            js.joyStick = Img("Knob", joy.gameObject).transform;
            pcon.moveControl = js;

            var gc = Go("GameController").AddComponent<GameController>();
            gc.listPlane = new GameController.PlaneInfo[4];
            for (int i = 0; i < 4; i++)
                gc.listPlane[i] = new GameController.PlaneInfo { energy = Energy[i], power = Power[i], speed = Speed[i], sprite = planes[i] };
            gc.player = pcon;
            // Enemy counts rise with the level. numAirCraft1 is 3, 4, 5, 6 and numAirCraft2, by
            // integer division, is 1, 2, 2, 3 for levels 1 to 4.
            gc.numAirCraft1 = 2 + n;
            gc.numAirCraft2 = 1 + n / 2;
            // The music clip is named "Level1" to "Level4".
            gc.musicLevel = new AudioClip("Level" + n);

            var hud = Go("HUD");
            var ui = hud.AddComponent<HandleUIGame>();
            ui.list_Heart = new GameObject[3];
            // The hearts are named Heart1 to Heart3, in list order.
            for (int i = 0; i < 3; i++) ui.list_Heart[i] = Img("Heart" + (i + 1), hud).gameObject;
            ui.obj_HP = Img("HP", hud).gameObject;
            ui.sp_AirCraft1 = Img("AirCraft1Icon", hud, false);
            ui.sp_AirCraft2 = Img("AirCraft2Icon", hud, false);
            ui.AirCraft1_Die = Txt("AirCraft1Die", hud);
            ui.AirCraft1_Max = Txt("AirCraft1Max", hud);
            ui.AirCraft2_Die = Txt("AirCraft2Die", hud);
            ui.AirCraft2_Max = Txt("AirCraft2Max", hud);
            ui.text_Score = Txt("Score", hud);
            ui.text_Medal = Txt("Medal", hud);
            // One Rocket text is shared by GameController and PlayerCollider.
            gc.numRocket = pcol.numRocket = Txt("Rocket", hud);
            Btn("Pause", hud, ui.onClick_btnPause);

            var mf = Go("MissionFail");
            var hf = mf.AddComponent<HandleUI_MissionFail>();
            hf.txtScore = Txt("FailScore", mf);
            // Both the fail panel and the second complete stage get their own high-score table.
            Table(mf);
            Btn("FailMenu", mf, hf.onClick_btnMenu);
            Btn("Retry", mf, hf.onClick_btnReload);
            Btn("Share", mf, hf.onClick_ShareFB);

            var mc = Go("MissionComplete");
            var hc = mc.AddComponent<HandleUI_MissionComplete>();
            // The complete panel has two stages. UI1 holds the score, medals and OK. UI2 holds the
            // table and the name entry and starts inactive.
            hc.UI1 = Go("UI1", mc);
            hc.txtScore1 = Txt("CompleteScore", hc.UI1);
            hc.text_Medal = Txt("CompleteMedal", hc.UI1);
            Btn("OK", hc.UI1, hc.onClick_btnOK);
            hc.UI2 = Go("UI2", mc);
            Table(hc.UI2);
            hc.txtScore2 = Txt("CompleteScore2", hc.UI2);
            var entry = Go("NameEntry", hc.UI2);
            var nameGo = Go("Name", entry);
            // The input field is named "Name", so "type Name TEXT" reaches it once UI2 is showing.
            nameGo.AddComponent<InputField>();
            var save = Btn("Save", entry);
            var sh = save.gameObject.AddComponent<SaveHighScore>();
            save.onClick.AddListener(sh.onClick_SaveScore);
            // SaveHighScore gets the input field's GameObject, not the InputField component. Its
            // menu group with OK2 starts hidden.
            sh.text_name = nameGo;
            sh.menuObj = Go("MenuGroup", hc.UI2);
            Btn("OK2", sh.menuObj, hc.onClick_btnOK2);
            Off(sh.menuObj);
            Off(hc.UI2);

            var pp = Go("PausePanel");
            var hpz = pp.AddComponent<HandleUIPause>();
            Btn("Continue", pp, hpz.onClick_Continue);
            Btn("PauseMenu", pp, hpz.onClick_Menu);
            // The pause sound toggle is stored in HandleUIGame as obj_Sound.
            ui.obj_Sound = SoundButton("PauseSound", pp, "PauseSoundOff");
            ui.panel_MissionFail = mf;
            ui.panel_MissionComplete = mc;
            ui.panel_pause = pp;

            var op = Go("ObjectPooling").AddComponent<object_pooling>();
            op.f_TimeInstance = 2;
            // The arguments are energy, power, speed, shots per volley, seconds between volleys,
            // and mover type. AirCraft1 has 20 energy, speed 3 and 1 shot every 2 s. AirCraft2 has
            // 40 energy, speed 2.5 and 2 shots every 2.5 s. Both are also given to the HUD.
            ui.obj_AirCraft1 = op.obj_AirCraft1 = Enemy("AirCraft1", 20, 10, 3f, 1, 2f, false);
            ui.obj_AirCraft2 = op.obj_AirCraft2 = Enemy("AirCraft2", 40, 10, 2.5f, 2, 2.5f, false);
            // The generic AirCraft prefab is the only one built with Control_AirCraft2.
            op.obj_AirCraft = Enemy("AirCraft", 30, 10, 3f, 1, 2f, true);
            op.obj_Bullet2 = EnemyBullet("Bullet2");
            op.obj_Bullet3 = EnemyBullet("Bullet3");
            op.obj_Bullet4 = EnemyBullet("Bullet4");
            // The player bullet is a tagged sprite of 0.4 by 0.15 with a trigger box of the same
            // size. The pool clones it for ShotBullet and PlaneSPController.
            var pb = Spr("BulletPlayer", null, 0, 0, 0.4f, 0.15f);
            pb.tag = Constrains.TAG_BULLETPLAYER;
            pb.AddComponent<Bullet>();
            Box(pb, 0.4f, 0.15f, true);
            op.obj_BulletPlayer = Engine.MakePrefab(pb);
            var item = Go("Item");
            var hi = item.AddComponent<HandleItem>();
            hi.list_ItemSprite = new Sprite[Items.Length];
            for (int i = 0; i < Items.Length; i++) hi.list_ItemSprite[i] = Sp(Items[i], 0.6f, 0.6f);
            hi.spRenderer = item.AddComponent<SpriteRenderer>();
            // The item starts with sprite 0, the badges sprite, taken from the list built from
            // Items.
            hi.spRenderer.sprite = hi.list_ItemSprite[0];
            item.AddComponent<Item_Collider>();
            Box(item, 0.6f, 0.6f, true);
            op.obj_Item = Engine.MakePrefab(item);
            // Each level gets its own boss prefab.
            op.obj_Boss = Boss(n);

            // ListItem uses the literal tag "listItem" rather than a Constrains constant.
            Go("ListItem").tag = "listItem";
            var ac = Go("AnimControl").AddComponent<AnimControl>();
            var fx = Spr("Effect", null, 0, 0, 1, 1);
            fx.AddComponent<DeadEffect>();
            var an = fx.AddComponent<Animator>();
            // The stub Animator calls HideEffect on the effect 0.5 s after each SetInteger.
            an.eventMethod = "HideEffect";
            an.eventDelay = 0.5f;
            ac.obj_Effect = Engine.MakePrefab(fx);
            var sm = Go("SoundManager").AddComponent<SoundManager>();
            sm.clip_BlastLazer = new AudioClip("BlastLazer");
            sm.clip_BlastAir = new AudioClip("BlastAir");
            sm.clip_BlastAirSmall = new AudioClip("BlastAirSmall");

            Background();
        }

        /// <summary>
        /// Builds a HighScore child of p holding three texts, Top1 to Top3, for HandleHighScore.
        /// </summary>
        static void Table(GameObject p)
        {
            var t = Go("HighScore", p);
            var h = t.AddComponent<HandleHighScore>();
            h.text_ScoreTop1 = Txt("Top1", t);
            h.text_ScoreTop2 = Txt("Top2", t);
            h.text_ScoreTop3 = Txt("Top3", t);
        }

        // Enemy plane prefab: child 0 the sprite, children 1 and 2 the muzzles at the nose (it faces left).
        static GameObject Enemy(string name, int energy, int power, float speed, int shots, float every, bool type2)
        {
            var g = Go(name);
            g.tag = Constrains.TAG_ENEMY;
            // The sprite is created first, so it is child 0. Its sprite takes the prefab's name.
            Spr("Sprite", g, 0, 0, 1, 1, name);
            var s = g.AddComponent<AirCraft_Shoot1>();
            // The muzzles sit at x −0.6, the nose of a plane facing left, at y ±0.2.
            s.postionBullet1 = Go("Muzzle1", g, -0.6f, 0.2f).transform;
            s.postionBullet2 = Go("Muzzle2", g, -0.6f, -0.2f).transform;
            s.iBullet = shots;
            s.f_TimeToShoot = every;
            if (type2) g.AddComponent<Control_AirCraft2>(); else g.AddComponent<Control_AirCraft1>();
            g.AddComponent<AirCraft_Collider>();
            Info(g, energy, power, speed);
            g.AddComponent<Rigidbody2D>();
            // Enemies have a solid 1 by 1 box, unlike the bullets, which use triggers.
            Box(g, 1, 1, false);
            return Engine.MakePrefab(g);
        }

        static GameObject EnemyBullet(string name)
        {
            var g = Spr(name, null, 0, 0, 0.3f, 0.3f);
            g.tag = Constrains.TAG_BULLET;
            g.AddComponent<Control_Bullet2>();
            // Every enemy bullet has speed 5 and a 0.3 by 0.3 trigger box. The three prefabs
            // differ only in their names.
            g.AddComponent<infomation_Bullet>().f_Speed = 5;
            g.AddComponent<bullet_Collider>();
            Box(g, 0.3f, 0.3f, true);
            return Engine.MakePrefab(g);
        }

        // Missions 1-2: Control_Boss with AirCraft_Shoot1; 3-4: Control_Boss2, whose muzzles turn with child 0.
        static GameObject Boss(int n)
        {
            var g = Go("Boss");
            g.tag = Constrains.TAG_ENEMY;
            var body = Spr("Sprite", g, 0, 0, 2, 2, "Boss" + n);
            g.AddComponent<AirCraft_Collider>().isBoss = true;
            // Boss energy is 150+50n, giving 200, 250, 300 and 350 for levels 1 to 4.
            Info(g, 150 + 50 * n, 10, 2);
            g.AddComponent<Rigidbody2D>();
            Box(g, 2, 2, false);
            if (n <= 2)
            {
                g.AddComponent<Control_Boss>();
                var s = g.AddComponent<AirCraft_Shoot1>();
                // These muzzles are children of the root, so they stay fixed while the sprite
                // child turns.
                s.postionBullet1 = Go("Muzzle1", g, -1.1f, 0.5f).transform;
                s.postionBullet2 = Go("Muzzle2", g, -1.1f, -0.5f).transform;
                s.iBullet = 2;
                s.f_TimeToShoot = 1.5f;
            }
            else
            {
                var c = g.AddComponent<Control_Boss2>();
                c.time_toShoot = 1.5f;
                // Here the muzzles are children of the body sprite, so they turn with it.
                c.list_PosBullet = new[] { Go("Muzzle1", body, -1.1f, 0.5f).transform, Go("Muzzle2", body, -1.1f, -0.5f).transform };
            }
            return Engine.MakePrefab(g);
        }

        // Three screen-wide tiles; Tile0 carries the tank, Tile1 the cannon.
        static void Background()
        {
            var bg = Go("Background");
            bg.AddComponent<HandleBackground>();
            // The whole background moves at speed 1 through BackgroundMove.
            bg.AddComponent<BackgroundMove>().f_Speed = 1;
            var tiles = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                // The tiles sit at x 0, 18 and 36 and are each 18 wide, so they join edge to edge.
                // Each is about as wide as the 17.8-unit view.
                tiles[i] = Spr("Tile" + i, bg, 18 * i, 0, 18, 10);
                tiles[i].AddComponent<RandomMap>();
                // The clouds sit at x −4, −2 and 0, and the rocks at 5, 4 and 3. Trees are on
                // Tile0 at x 2 and Tile2 at x 4 only.
                Spr("Cloud", tiles[i], -4 + 2 * i, 3.5f, 2, 1);
                Spr("Rock", tiles[i], 5 - i, -4.4f, 1.5f, 0.6f);
                if (i != 1) Spr("Tree", tiles[i], 2 + i, -3.8f, 0.8f, 1.6f);
            }

            var tank = Spr("Tank", tiles[0], -1, -4, 1.2f, 0.6f);
            var ct = tank.AddComponent<Control_Tank>();
            ct.tf_Header = Spr("Head", tank, 0, 0, 0.8f, 0.3f).transform;
            ct.tf_Header.localRotation = Quaternion.Euler(0, 0, 150);// the turret starts facing back-left, where the player flies
            // The muzzle is 0.6 along the head's local x axis, so it turns with the head.
            ct.pos_Bullet = Go("Muzzle", ct.tf_Header.gameObject, 0.6f, 0).transform;
            ct.time_toShoot = 2;
            // Only the tank is marked isLand. Its trigger box is 0.8 high against a sprite 0.6
            // high.
            tank.AddComponent<AirCraft_Collider>().isLand = true;
            Info(tank, 30, 10, 3);// the head turns at f_Speed: 5% of the way a frame
            Box(tank, 1.2f, 0.8f, true);

            var cannon = Spr("Cannon", tiles[1], -6, -2, 1, 1);
            var cc = cannon.AddComponent<Control_Cano>();
            // The muzzle sits 0.6 to the left on the Barrel child.
            cc.pos_Bullet = Go("Muzzle", Spr("Barrel", cannon, 0, 0, 1, 0.3f), -0.6f, 0).transform;
            cc.time_toShoot = 2;
            cannon.AddComponent<AirCraft_Collider>();
            Info(cannon, 30, 10, 1);
            Box(cannon, 1, 1, true);
        }
    }
}
