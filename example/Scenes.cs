// The scene builders: each makes only the objects that its scene's scripts bind or look up, with
// the names, tags, components and field values they need, in place of the scenes that Unity's
// editor would load. Prefabs are kept out of the scene for Instantiate to copy.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		Engine.scenes[1] = Scene1;
		Engine.scenes[2] = Scene2;
		Engine.scenes[3] = Scene3;
		Engine.scenes[4] = Scene4;
		Engine.scenes[5] = Scene5;
		Engine.scenes[6] = Scene6;
		Engine.scenes[7] = Scene7;
		Engine.scenes[8] = Scene8;
	}

	static GameObject Make(string name, float x, float y, GameObject parent = null)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform);
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	static GameObject Sprite(string name, float x, float y, GameObject parent = null, float alpha = 1)
	{
		GameObject g = Make(name, x, y, parent);
		g.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
		return g;
	}

	static GameObject Inactive(GameObject g)
	{
		g.SetActive(false);
		return g;
	}

	/// <summary>A sprite with Drag (which brings its BoxCollider) and the drop zone it is tested against.</summary>
	static GameObject Draggable(string name, float x, float y, float gx, float lx, float gy, float ly, GameObject parent = null)
	{
		GameObject g = Sprite(name, x, y, parent);
		g.AddComponent<Drag>();
		mydragContainer zone = g.AddComponent<mydragContainer>();
		zone.gx = gx;
		zone.lx = lx;
		zone.gy = gy;
		zone.ly = ly;
		return g;
	}

	static void Sounds(params string[] names)
	{
		foreach (string name in names) Make(name, 0, 0).AddComponent<AudioSource>();
	}

	static void Particles(params string[] names)
	{
		foreach (string name in names) Make(name, 0, 0).AddComponent<ParticleSystem>();
	}

	static void Scene1()
	{
		Scene1 s = Make("Scene1", 0, 0).AddComponent<Scene1>();
		s.Cake = Make("Cake", 0, 8);
		s.Knife = Sprite("Knife", 8, -2.03f);
		s.Line = Make("Line", 0, -0.5f);
		s.Next = Make("Next", 7, 1.33f);
		s.Pieces = new[] { Make("Piece1", -0.94f, -0.3f, s.Cake), Make("Piece2", 0, 0, s.Cake), Make("Piece3", 0, 0, s.Cake) };
		s.linePos = new[] { new Vector3(0, -0.9f, 0), new Vector3(0, -1.3f, 0) };
		s.PiecePos = new[] { new Vector3(-0.94f, -0.72f, 0), new Vector3(-0.94f, -1.14f, 0) };
		Sounds("jump_S", "Clapping_S", "click_S");
		Particles("Particle_cut", "Particle_1");
	}

	/// <summary>Four pieces go onto the plate (the zone x -3..0, y -3..0); one piping bag serves each piece's cream.</summary>
	static void Scene2()
	{
		Scene2 s = Make("Scene2", 0, 0).AddComponent<Scene2>();
		GameObject bag = Make("Bag", 7.89f, 1.62f);
		Make("Nozzle", 0, -1, bag).AddComponent<ParticleSystem>();
		Vector3[] spots = { new Vector3(-2.2f, -0.8f, 0), new Vector3(-0.8f, -0.8f, 0), new Vector3(-2.2f, -2.2f, 0), new Vector3(-0.8f, -2.2f, 0) };
		s.Pieces = new GameObject[4];
		myitemSript last = null;
		for (int i = 0; i < 4; i++)
		{
			GameObject piece = Sprite("Piece" + (i + 1), 7, -2.82f);
			piece.tag = "p1";
			piece.AddComponent<BoxCollider>().enabled = i == 0;
			mydragContainer zone = piece.AddComponent<mydragContainer>();
			zone.gx = zone.gy = -3;
			GameObject cream = Make("Cream" + (i + 1), 0, 2, piece);
			cream.AddComponent<Animator>().enabled = false;
			myitemSript item = cream.AddComponent<myitemSript>();
			item.enabled = false;
			item.bag = item.Cream1 = bag;
			item.BagPos = spots[i] + new Vector3(0.3f, 1.2f, 0);
			myPiceWork work = piece.AddComponent<myPiceWork>();
			work.cream = work.cream1 = cream;
			work.PiecePos = spots[i];
			work.PieceFpos = spots[i] + new Vector3(0, 0.5f, 0);
			work.Cream1Pos = new Vector3(0, 0.2f, 0);
			if (i == 0) piece.AddComponent<Drag>();
			if (last != null) last.mypices = piece;
			last = item;
			s.Pieces[i] = piece;
		}
		s.Cream1 = s.cream = Engine.Named("Cream1");
		s.ind = Inactive(Make("ind", -0.12f, -3.75f));
		Make("Next", 7, 1.33f);
		Sounds("jump_S", "click_S", "Clapping_S", "Part_S", "Drag_D_S", "Drag_Up_S", "Bag_S");
		Particles("Gud1", "Particle_1");
	}

	/// <summary>The cake's box lies nearer the camera than the spoon's, so the ray over the cake meets the cake.</summary>
	static void Scene3()
	{
		Scene3 s = Make("Scene3", 0, 0).AddComponent<Scene3>();
		s.Cake = Make("Cake", -1.01f, 8);
		s.Cake.tag = "Cake";
		BoxCollider box = s.Cake.AddComponent<BoxCollider>();
		box.size = new Vector3(3, 3, 1);
		box.center = new Vector3(0, 0, -1);
		s.Cream = Sprite("Cream", 0, 0, s.Cake);
		s.Cream.GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.VisibleInsideMask;
		s.Bowl = Make("Bowl", 7, -2.39f);
		Make("Crm", 0, 0, s.Bowl);
		s.Spoon = Draggable("Spoon", 7, -0.63f, 1.2f, 2.4f, -3, -1.8f);
		Make("Piece", 0, 0, s.Spoon).transform.localScale = new Vector3(0, 0, 0);
		s.Mask = Engine.Prefab(Make("Mask", 0, 0));
		s.Next = Make("Next", 7, 1.33f);
		Make("Masks", 0, 0);
		Sounds("jump_S", "rub_s", "click_S", "Clapping_S", "Drag_D_S", "Drag_Up_S");
		Particles("Particle_1");
	}

	/// <summary>Seven bags pipe Cream1 to Cream7, each bag handing on to the next; the scraper's zone covers the cake.</summary>
	static void Scene4()
	{
		Scene4 s = Make("Scene4", 0, 0).AddComponent<Scene4>();
		s.Cake = Sprite("Cake", -1.01f, 8);
		s.Cake2 = Sprite("Cake2", -1.01f, -0.17f, null, 0);
		s.Next = Make("Next", 7, 1.33f);
		s.ind = Inactive(Make("ind", 0.5f, 0.5f));
		GameObject next = null;
		for (int i = 7; i >= 1; i--)
		{
			GameObject cream = Make("Cream" + i, -2.4f + 0.35f * i, 0);
			cream.AddComponent<Image>();
			cream.AddComponent<creameFillAmount>().enabled = false;
			GameObject bag = Make("Bag" + i, 7, 0.06f);
			bag.AddComponent<Animator>().enabled = false;
			PlayAnim play = bag.AddComponent<PlayAnim>();
			play.Anim_1 = bag;
			play.Anim_Cream = cream;
			BagMove move = bag.AddComponent<BagMove>();
			move.bag = bag;
			move.NextObj = next;
			move.LastItem = i == 7;
			move.NextPos = new Vector3(-1.65f + 0.35f * i, 0.06f, 0);
			if (i > 1) bag.SetActive(false);
			next = bag;
		}
		s.Bag = next;
		Draggable("Scraper", -7, -0.43f, -3, 1.5f, -2, 1.5f);
		Make("Stand", -1.01f, -1.5f);
		Sounds("jump_S", "Piping_S", "Part_S", "rub_s", "Clapping_S", "click_S");
		Particles("Gud1", "Particle_1");
	}

	/// <summary>The bowl pours once dropped over the cake (the zone x -2..0.5, y 0..2.5).</summary>
	static void Scene5()
	{
		Scene5 s = Make("Scene5", 0, 0).AddComponent<Scene5>();
		s.Cake = Make("Cake", -1.01f, 8);
		s.Bowl = Draggable("Bowl", 7, -2.69f, -2, 0.5f, 0, 2.5f);
		s.Layer = Make("Layer", -2.101f, -2.5f);
		s.Fill_top = Make("Fill_top", -1.01f, 0.5f);
		s.Fill_top.AddComponent<Image>();
		s.Anim = Sprite("Anim", -0.8f, 1.2f);
		s.Anim.AddComponent<Animator>().enabled = false;
		s.Next = Make("Next", 7, 2.24f);
		s.ind = Inactive(Make("ind", 1.58f, -2.69f));
		Make("Stand", 0, -2.2f);
		Sounds("jump_S", "liquid_S", "Clapping_S", "click_S", "Drag_D_S", "Drag_Up_S");
		Particles("Particle_1");
	}

	/// <summary>Bal1 (the scoop in Bowl2), Spoon2 (in Bowl1) and the stick all drop round the cone (x -2..1, y -4..-0.5).</summary>
	static void Scene6()
	{
		Scene6 s = Make("Scene6", 0, 0).AddComponent<Scene6>();
		s.Bag = Make("Bag", 7, -0.69f);
		s.Cream = Make("Cream", 0.82f, -1.5f);
		s.Cream.AddComponent<Image>();
		s.Bowl1 = Make("Bowl1", -6, 1.6f);
		s.Bowl2 = Make("Bowl2", -0.54f, -8);
		s.Layer = Sprite("Layer", 0, 0.1f, s.Bowl2);
		s.Layer.AddComponent<_2dxFX_Wave>();
		s.Layer2 = Sprite("Layer2", 0, 0.1f, s.Bowl2, 0);
		s.Layer2.AddComponent<_2dxFX_Wave>();
		s.Btn = Inactive(Make("Btn", 2, -3));
		GameObject hands = Make("Hands", 0.16f, -3);
		s.hand1 = Make("hand1", -0.5f, 0, hands);
		s.hand1.AddComponent<Animator>().enabled = false;
		s.hand2 = Make("hand2", 0.5f, 0, hands);
		s.hand2.AddComponent<Animator>().enabled = false;
		s.table2 = Inactive(Make("table2", 0, -3));
		s.cone = Make("Cone", -10, -2.3f);
		Make("Ccake", 0, -1, s.cone);
		s.myMask = Inactive(Make("myMask", 0, 0, s.cone));
		s.spoon = Draggable("Spoon2", 0.12f, 0.28f, -2, 1, -4, -0.5f, s.Bowl1);
		Make("mix", 0.64f, -0.5f, s.Bowl1);
		s.cup = Make("cup", 7, 2.15f);
		GameObject bal = Draggable("Bal1", 0, 0.2f, -2, 1, -4, -1.5f, s.Bowl2);
		bal.AddComponent<_2dxFX_Jelly>();
		bal.AddComponent<tk2dButton>().enabled = false;
		bal.GetComponent<BoxCollider>().enabled = false;
		Sprite("Scoop", 0, 0, bal, 0).AddComponent<_2dxFX_Jelly>();
		s.bals = new[] { bal };
		Sprite("Bal2", 0, 0.2f, s.Bowl2);
		s.next = Make("Next", 7, 1.33f);
		s.ind = Inactive(Make("ind", -1.246f, 1.75f));
		s.ind2 = Inactive(Make("ind2", -0.9f, -3.5f));
		Draggable("Stick", 2.6f, -1.5f, -2, 1, -4, -0.5f).tag = "stick";
		Sounds("Cream_S", "Mixing_S", "Cl_S", "Part_S", "move_S", "Spoon_S", "Clapping_S", "click_S", "Drag_D_S", "Drag_Up_S");
		Particles("Gud1", "Particle_cone", "Gud2", "Particle_1");
	}

	/// <summary>Bowl1 pours once dropped over the cone (the zone x -1..0.5, y 1..3).</summary>
	static void Scene7()
	{
		Scene7 s = Make("Scene7", 0, 0).AddComponent<Scene7>();
		s.bowl1 = Draggable("Bowl1", 7, 2.14f, -1, 0.5f, 1, 3);
		s.cone = Make("cone", 8, -0.65f);
		s.bowl2 = Make("bowl2", -0.16f, -8);
		s.layer = Make("Fill", 1.43f, 0.5f);
		s.layer.AddComponent<Image>();
		s.anim = Sprite("anim", 0.9f, 1);
		s.anim.AddComponent<Animator>().enabled = false;
		s.next = Make("Next", 7, 1.33f);
		Make("Layer", -1.66f, -3);
		Sounds("jump_S", "cream_S", "Part_S", "Clapping_S", "click_S", "Drag_D_S", "Drag_Up_S");
		Particles("Gud1", "Particle_1");
	}

	/// <summary>A fruit or candy: a topping that can be pushed about.</summary>
	static GameObject Topping(string name)
	{
		return Engine.Prefab(Draggable(name, 0, 0, 0, 0, 0, 0));
	}

	static void Scene8()
	{
		Scene8 s = Make("Scene8", 0, 0).AddComponent<Scene8>();
		s.cake = Make("cake", 0, 8);
		var cones = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			cones[i] = Sprite("Cone" + (i + 1), 8, 2.42f);
			cones[i].GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.VisibleInsideMask;
			cones[i].AddComponent<tk2dButton>();
			cones[i].AddComponent<BoxCollider>();
			Make("Top" + (i + 1), 1.38f - 1.3f * i, 0.9f);
		}
		s.cone1 = cones[0];
		s.cone2 = cones[1];
		s.cone3 = cones[2];
		s.next = Make("Next", 7, 1.33f);
		s.panels = new[] { Inactive(Make("Panel1", 0, 3)), Inactive(Make("Panel2", 0, 3)), Inactive(Make("Panel3", 0, 3)) };
		s.btns = new[] { Inactive(Make("Btn1", -2, 4)), Inactive(Make("Btn2", 0, 4)), Inactive(Make("Btn3", 2, 4)) };
		s.faces = new[] { Engine.Prefab(Make("Face1", 0, 0)), Engine.Prefab(Make("Face2", 0, 0)) };
		s.fruits = new[] { Topping("Fruit1"), Topping("Fruit2") };
		s.candies = new[] { Topping("Candy1"), Topping("Candy2") };
		s.eat = Make("Eat", 0, 7.82f);
		s.replay = Make("Replay", -2.27f, 6);
		s.home = Make("Home", -0.67f, 6);
		s.rate = Make("Rate", 0.88f, 6);
		s.eat_again = Make("Eat_again", 2.4f, 6);
		s.mask = Engine.Prefab(Make("Mask", 0, 0));
		s.circle = Inactive(Make("Circle", 0, 0.82f));
		Make("facesp", 0, 0);
		Make("fruitp", 0, 0);
		Make("Masks", 0, 0);
		Sounds("jump_S", "click_cone", "Part_S", "Clapping_S", "C_S", "Click_S2", "rotate_S", "click_S", "Eat_S");
		Particles("Gud1", "Particle_1");
	}
}
