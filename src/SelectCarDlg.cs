/*
 * Car selection screen: Left and Right step through the cars shown by ShowCars, and the selectIcon
 * setter refreshes the price, life icons and lock state for whatever index ShowCars settles on.
 * Buying spends stored gold and sets the car's bit in the unlock mask.
 */
using System.Collections.Generic;
using GoKit;
using IceEngine.Interfaces;
using IceEngine.Patterns;
using IceMessage;
using UnityEngine;

public class SelectCarDlg : BaseUI
{
	public List<GameObject> lifes;
	private UILabel price;
	private UILabel gold;
	private GameObject lockMask;
	private GameObject buy;
	private ShowCars cars;
	private Transform Box;
	void OnClick()
	{
		IFacade facade = Facade.Instance;
		facade.SendNotification(Cmd.PLAY, Global.AU_MAIN.click);
		
		GameObject obj = UICamera.lastHit.collider.gameObject;
		switch(obj.name)
		{
		case "backBtn":
			facade.SendNotification(Cmd.MENU);
			Hide();
			break;
		case "buyBtn":
			int index = cars.idx;
			// Too little gold opens the gold dialog over this screen and leaves the stored data
			// unchanged.
			if(LocalDB.gold<Global.CAR_PRICE[index])
				facade.SendNotification(Cmd.SHOW_NotEnoughGold, this.gameObject);
			else
			{
				LocalDB.gold-=Global.CAR_PRICE[index];
				// Car i owns bit i of the byte mask, e.g. car 2 sets 4, so the byte holds at most
				// 8 cars.
				LocalDB.unlockCar |= (byte)(1<<index);
				LocalDB.save();
				gold.text = LocalDB.gold+"";
				// The setter now finds the car unlocked, so it hides the lock mask and buy button.
				selectIcon = index;
				LocalDB.selectCar = index;
			}
			break;
		case "playBtn":
			facade.SendNotification(Cmd.LOAD_GAME, "Game");
			break;
		case "LeftBtn":
			selectIcon--;
			break;
		case "RightBtn":
			selectIcon++;
			break;
		}
	}
	//********************  UI Class Function ********************//
	protected override void _OnBackCommand()
	{
		base._OnBackCommand();
		Facade.Instance.SendNotification(Cmd.MENU);
	}
	//********************  BaseUI Function ********************//
	public override void Hide()
	{
		Go.killAllTweensWithTarget(Box);
		cars.Hide();
		base.Hide();
	}
	public override void Show()
	{
		// Children are looked up once, keyed on price being unset; ShowCars is resized before the
		// wrapper is built from it.
		if(null == price)
		{
			Transform trans = transform;
			price = trans.FindChild("price").GetComponent<UILabel>();
			price.text = "$2000";
			gold = trans.FindChild("gold").GetComponent<UILabel>();
			gold.text = "0";
			lockMask = trans.FindChild("lockMask").gameObject;
			buy = trans.FindChild("buyBtn").gameObject;
			Transform t = GameObject.Find("/UIRoot").transform.FindChild("ShowCars");
			t.GetComponent<AutoAjustSize>().AjustSize();
			cars = new ShowCars(t,trans.FindChild("car_position").position);
			Box=trans.Find("Box");
		}
		
		base.Show();
		gold.text = LocalDB.gold+"";
		// Restores the last saved car, which runs the full setter refresh.
		selectIcon = LocalDB.selectCar;
		ShowBoxAnim();
	}
	public void ShowBoxAnim(){
		Box.gameObject.active = true;
		Box.scaleTo(0.3f, new Vector3(100,90,1)).setOnCompleteHandler(c=>{
				if(this.gameObject.active){
					Box.scaleTo(0.3f, new Vector3(100, 110, 0)).setOnCompleteHandler(cc=>{
							ShowBoxAnim();
						});			
				}else{
					Box.gameObject.active=false;
				}
			});
	}
	//********************  Helper Function ********************//
	public int selectIcon
	{
		set
		{
			// From here on the setter uses the index read back from cars.idx after Show, not the
			// requested value.
			cars.Show(value);
			
			value = cars.idx;
			price.text = "$"+Global.CAR_PRICE[value];
			int i = 0;
			foreach(GameObject life in lifes)
			{
				// Only the life object whose position matches the car index stays active.
				life.SetActiveRecursively((i++)==value);
			}
			
			bool locked = isLocked(value);
			lockMask.SetActiveRecursively(locked);
			buy.SetActiveRecursively(locked);
			// A locked car is displayed but not saved as the chosen car.
			if(!locked)
				LocalDB.selectCar = value;
		}
		
		get{ return cars.idx; }
	}
	
	public bool isLocked(int idx)
	{
		// A clear bit means the car is locked.
		return ((1<<idx)&LocalDB.unlockCar)==0;
	}
}
