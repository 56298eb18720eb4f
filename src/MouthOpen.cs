/*
 * Reacts to items dragged over a character's mouth. "MouthItem" colliders get a release handler
 * that mounts them here. "Food" and "Coffee" items open the mouth, and most kinds also get a
 * release handler that plays an eat sound, tweens the item and then plays the Eat face in the
 * item's colour. While a held drink stays inside, OnTriggerStay2D drains it and plays the drink
 * sound once per visit; other items reset the face. Every handler is registered under this
 * gameObject, and OnTriggerExit2D uses that same key to remove it and clear the tracked food.
 */
using UnityEngine;

public class MouthOpen : JuingongTrigger {
	
	/// <summary>
	/// Set when an eatable item enters, and cleared when it is eaten, when it leaves or when the
	/// face resets to Neutral.
	/// </summary>
	bool m_HadFood = false;
	/// <summary>
	/// The food whose release handler is pending; OnTriggerStay2D keeps the Open face while it is
	/// still pressed.
	/// </summary>
	GameObject m_Food;
	bool m_Down;

	public Juingong m_Character;

	/// <summary>
	/// Limits the drink sound to one play per visit; exits of Cup, Food or Coffee colliders clear
	/// it.
	/// </summary>
	public bool soundOn = false;

	protected override void Start()
	{
		base.Start();

		// A character set in the Inspector wins; otherwise the mouth must sit exactly five levels
		// below the Juingong object, since every trigger callback reads m_Character.
		if (m_Character != null) return;
		m_Character = transform.parent.parent.parent.parent.parent.GetComponent<Juingong>();
	}
	
	protected override void OnTriggerEnter2D(Collider2D c)
	{
		// A locked character ignores every entering item, so no handler is registered.
		if (m_Character.isLocked) {
			return;
		}
		if(c.CompareTag("MouthItem"))
		{
			var mounts = c.GetComponents<MountRefactor>();
			foreach(MountRefactor mr in mounts)
			{
				// Each closure captures its own component, so every MountRefactor on the item gets
				// its own mount and release pair.
				MountRefactor temp = mr;
				EdongMulchae emu = c.GetComponent<EdongMulchae>();
				// On release over the mouth, whatever is mounted here is replaced by this item,
				// and a Down handler is added so grabbing it again releases it from the mouth.
				emu.AddEvent(ActionType.Up, this.gameObject, ()=>{
					RemoveCurrentMount(temp, true);
					MountObject(temp, true);

					temp.AddEvent(ActionType.Down, this.gameObject, ()=>{
						ReleaseObject(temp, false);
					}, 3.0f);

				}, 1.0f);
			}
		}

		if(c.CompareTag("Food") == true || c.CompareTag("Coffee")==true)
		{
			EdongMulchae emu = c.GetComponent<EdongMulchae>();
			ObjectColor oc = c.GetComponent<ObjectColor>();
			// Default colour for the Eat face, used when the item has no ObjectColor.
			Color col = new Color(126.0f/255.0f, 105.0f/255.0f, 36.0f/255.0f);
			if(oc != null)
			{
				col = oc.m_Color;
			}
			if(emu.m_IsDraggable == false) return;
			if(emu.GetComponent<CanEatFood>() != null)
			{
				// A refused item only gets a Mad face, skipped while the character is already
				// playing a sound, and no eat handler is registered.
				if(emu.GetComponent<CanEatFood>().CanEat(m_Character) == false)
				{
					if(m_Character.IsPlayingSound()) return;
					m_Character.PlayFacialExpressionFast(ExpressionType.Mad);
					return;
				}
			}
			// Drinks only open the mouth here; the drinking itself happens in OnTriggerStay2D
			// while the item is held.
			if(emu.GetComponent<JuiceCup>())
			{
				m_Character.PlayFacialExpressionFast(ExpressionType.Open);
				m_HadFood = true;
			}
			else if(emu.GetComponent<CoffeeCup>())
			{
				m_Character.PlayFacialExpressionFast(ExpressionType.Open);
				m_HadFood = true;
			}
			else if(emu.GetComponent<JuiceBottle>())
			{
				m_Character.PlayFacialExpressionFast(ExpressionType.Open);
				m_HadFood = true;
			}
			else if(emu.GetComponent<DishesHolder>())
			{
				// A holder whose first child has no children has nothing to eat and is ignored.
				if(emu.GetComponent<DishesHolder>().transform.GetChild(0).childCount == 0) return;
				m_Character.PlayFacialExpressionFast(ExpressionType.Open);
				
				// Unlike other foods, the holder is not parented to the mouth: it tweens back to
				// its pickedPos with gravity off and gets gravity back when the tween ends.
				// EatFinished runs right away, before that tween completes.
				emu.AddEvent(ActionType.Up, this.gameObject, ()=> {
					JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.EatA);
					
					m_HadFood = false;
					m_Food = null;
					emu.GetComponent<JungryuckMulchae>().EnableGravity(false);
					var tw = TweenPosition.Begin(emu.gameObject, 0.4f, emu.GetComponent<DishesHolder>().pickedPos);
					EventDelegate.Set(tw.onFinished, ()=>{
						emu.GetComponent<JungryuckMulchae>().EnableGravity(true);
						m_Character.PlayFacialExpressionFast(ExpressionType.Eat, col);
					});
					emu.GetComponent<DishesHolder>().EatFinished();
				}, 1.0f);
				// Tracked after registration; the handler clears both fields when it fires.
				m_Food = c.gameObject;
				m_HadFood = true;
			}
			else if(emu.GetComponent<VendingEatItem>())
			{
				m_Character.PlayFacialExpressionFast(ExpressionType.Open);
				// The item is parented to the mouth and tweened to its local origin in 0.4 s. It
				// then shows EatedSprite and goes to the character's hand instead of being
				// destroyed.
				emu.AddEvent(ActionType.Up, this.gameObject, ()=> {
					JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.EatB);
					
					m_HadFood = false;
					m_Food = null;
					
					emu.GetComponent<JungryuckMulchae>().EnableGravity(false);
					emu.transform.SetParent(this.transform);
					var tw = TweenPosition.Begin(emu.gameObject, 0.4f, Vector3.zero);
					EventDelegate.Set(tw.onFinished, ()=>{
						m_Character.PlayFacialExpressionFast(ExpressionType.Eat, col);
						emu.GetComponent<SpriteRenderer>().sprite = emu.GetComponent<VendingEatItem>().EatedSprite;
						m_Character.handTrigger.ChangeHandItem(emu.GetComponent<MountRefactor>());
					});
				}, 1.0f);
				m_Food = c.gameObject;
				m_HadFood = true;
			}
			else if(emu.GetComponent<Medicine>())
			{
				m_Character.PlayFacialExpressionFast(ExpressionType.Open);
				var medicine = emu.GetComponent<Medicine>();
				// A closed box opens as soon as it enters, before it is released.
				if(medicine.medicineType == MedicineType.Box)
				{
					if(medicine.boxOpen == false)
					{
						medicine.DoOpenBoxTypeCo();
					}
				}
				
				emu.AddEvent(ActionType.Up, this.gameObject, ()=> {
					JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.EatB);
					m_HadFood = false;
					m_Food = null;
					
					emu.GetComponent<JungryuckMulchae>().EnableGravity(false);
					emu.transform.SetParent(this.transform);
					var tw = TweenPosition.Begin(emu.gameObject, 0.4f, Vector3.zero);
					EventDelegate.Set(tw.onFinished, ()=>{
						m_Character.PlayFacialExpressionFast(ExpressionType.Eat, col);
						// A Box heals and is destroyed. Dieasy swaps to portionSprite, goes to the
						// hand and applies the disease for dieseaseNumber 0, 1 or 2; any other
						// number applies none. HealingPortion swaps, goes to the hand and heals.
						// Any other type is simply destroyed.
						if(medicine.medicineType == MedicineType.Box)
						{
							medicine.OpenBoxTypeDirectly();
							m_Character.GetComponent<BodyData>().DoHealing();
							Destroy(emu.gameObject);
						}
						else if(medicine.medicineType == MedicineType.Dieasy)
						{
							medicine.GetComponent<SpriteRenderer>().sprite = medicine.portionSprite;
							m_Character.handTrigger.ChangeHandItem(emu.GetComponent<MountRefactor> ());

							switch(medicine.dieseaseNumber)
							{
							case 0:
								m_Character.GetComponent<BodyData>().DoDiseaseCold();
								break;
							case 1:
								m_Character.GetComponent<BodyData>().DoDiseaseVirusB();
								break;
							case 2:
								m_Character.GetComponent<BodyData>().DoDiseaseVirusD();
								break;
							}
						}
						else if(medicine.medicineType == MedicineType.HealingPortion)
						{
							medicine.GetComponent<SpriteRenderer>().sprite = medicine.portionSprite;
							m_Character.handTrigger.ChangeHandItem(emu.GetComponent<MountRefactor> ());

							m_Character.GetComponent<BodyData>().DoHealing();
						}
						else
						{
							Destroy(emu.gameObject);
						}
					});
				}, 1.0f);
				m_Food = c.gameObject;
				m_HadFood = true;
			}
			else
			{
				// Any other food is eaten whole: it is tweened into the mouth, the Eat face plays
				// and the item is destroyed.
				m_Character.PlayFacialExpressionFast(ExpressionType.Open);
				emu.AddEvent(ActionType.Up, this.gameObject, ()=> {
					JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.EatB);
					m_HadFood = false;
					m_Food = null;

					emu.GetComponent<JungryuckMulchae>().EnableGravity(false);
					emu.transform.SetParent(this.transform);
					var tw = TweenPosition.Begin(emu.gameObject, 0.4f, Vector3.zero);
					EventDelegate.Set(tw.onFinished, ()=>{
						m_Character.PlayFacialExpressionFast(ExpressionType.Eat, col);
						Destroy(emu.gameObject);
					});
				}, 1.0f);
				m_Food = c.gameObject;
				m_HadFood = true;
			}
		}
	}
	
	void OnTriggerStay2D(Collider2D c)
	{
		if(c.gameObject.tag != "Food" && c.gameObject.tag != "Coffee" && c.gameObject.tag != "Cup")
		{
			return;
		}
		// An enabled food generator is skipped, so only items it has finished with are handled.
		if(c.GetComponent<RestaurantFoodGenerator>() != null)
		{
			if(c.GetComponent<RestaurantFoodGenerator>().enabled == true) return;
		}
		if(m_Character.isLocked) {
			return;
		}
		var baneung = c.GetComponent<BaneungMulchae> ();
		// Items with BaneungMulchae count only while pressed, which is why a dropped drink stops
		// draining; items without it always pass.
		if (baneung != null) {
			if (baneung.m_Pressed == false)
				return;
		}

		// FillDown runs on every stay callback while the drink is held, so the amount drained
		// grows with the time spent here.
		if (c.GetComponent<JuiceBottle> () != null) {		
			if(c.GetComponent<JuiceBottle>())
			{
				c.GetComponent<JuiceBottle>().FillDown();
				if(soundOn == false)
				{
					JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Drink);
					soundOn = true;
				}
			}	
		} else if (c.GetComponent<JuiceCup> () != null) {
			if(c.GetComponent<JuiceCup>())
			{
				c.GetComponent<JuiceCup>().FillDown();
				if(soundOn == false)
				{
					JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Drink);
					soundOn = true;
				}
			}
		} else if (c.GetComponent<VendingCoffeCup> () != null) {
			if(c.GetComponent<VendingCoffeCup>())
			{
				c.GetComponent<VendingCoffeCup>().FillDown();
				if(soundOn == false)
				{
					JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Drink);
					soundOn = true;
				}
			}
		} else if (c.GetComponent<CoffeeCup> () != null) {
			if(c.GetComponent<CoffeeCup>())
			{
				c.GetComponent<CoffeeCup>().DrinkCoffee();
				if(soundOn == false)
				{
					JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Drink);
					soundOn = true;
				}
			}
		} else if (c.GetComponent<IceCoffeeCup> () != null) {
			if(c.GetComponent<IceCoffeeCup>())
			{
				c.GetComponent<IceCoffeeCup>().FillDown();
				if(soundOn == false)
				{
					JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Drink);
					soundOn = true;
				}
			}
		} else {
			
			// Non-drink items reset the face to Neutral unless the tracked food is still being
			// held, or the item is one the character won't eat, which keeps its Mad face.
			if(c.GetComponent<CanEatFood>() != null && c.GetComponent<CanEatFood>().CanEat(m_Character) == false) return;
			if(m_Food == null)
			{
				m_Character.PlayFacialExpressionFast(ExpressionType.Neutral);
				m_HadFood = false;
			}
			else
			{
				// While the tracked food is still held, its Open face stays instead of being
				// reset.
				if(m_Food.GetComponent<BaneungMulchae>().m_Pressed == true) return;
				
				m_Character.PlayFacialExpressionFast(ExpressionType.Neutral);
				m_HadFood = false;	
			}
		}
	}
	
	void OnTriggerExit2D(Collider2D c)
	{
		// Leaving cancels the pending eat or mount (also one already done, for an item that goes on
		// to a hand or back to its place), so a later release elsewhere does nothing here.
		if(c.CompareTag("MouthItem")) c.GetComponent<EdongMulchae>().RemoveEvent(ActionType.Up, this.gameObject);
		// Cups are not Food or Coffee, so they only clear the sound flag and return on the next
		// line.
		if(c.CompareTag("Cup")) soundOn = false;
		if(c.CompareTag("Food") == false && c.CompareTag("Coffee") == false) return;
		soundOn = false;
		EdongMulchae emu = c.GetComponent<EdongMulchae>();
		emu.RemoveEvent(ActionType.Up, this.gameObject);
		// Moving a draggable item away stops the character's sound and neutralises the face; a
		// tracked food neutralises it as well.
		if(emu.m_IsDraggable)
		{
			m_Character.StopSound();
			m_Character.PlayFacialExpressionFast(ExpressionType.Neutral);
		}
		if(m_Food != null)
		{
			m_Character.PlayFacialExpressionFast(ExpressionType.Neutral);
		}
		m_Food = null;
		m_HadFood = false;
	}
}
