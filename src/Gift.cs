/*
 * Drives a gift panel. Inist wires the Close and Buy buttons, shows the sprite for the current
 * GiftID and plays a click sound. Click routes button presses, and Close resumes game time.
 * Closing gift 1 while the shop is hidden opens a random gift panel chosen from the gifts still on
 * offer.
 */
using UnityEngine;
using common;

public class Gift : MonoBehaviour
{



    private CallBackAct callBackAct;

    void Start()
    {
    }

    public void Inist()
    {
        // Handlers are added only when a button has no UIEventListener yet, so calling Inist again
        // does not stack duplicate Click handlers.
        if (transform.FindChild("Close").gameObject.GetComponent<UIEventListener>() == null)
        {
            UIEventListener.Get(transform.FindChild("Close").gameObject).onClick += Click;
        }

        if (transform.FindChild("Buy").gameObject.GetComponent<UIEventListener>() == null)
        {
            UIEventListener.Get(transform.FindChild("Buy").gameObject).onClick += Click;
        }

        //设置图片
        int id = Singleton<GameDateMgr>.GetInstance().GiftID;
        string tip;
        // Pads the id to three digits: 7 gives "007" and 12 gives "012".
        if (id > 9)
        {
            tip = "0" + id;
        }
        else
        {
            tip = "00" + id;
        }

        transform.FindChild("Contain").GetComponent<UISprite>().spriteName = tip;
        this.gameObject.SetActive(true);
        Singleton<MusicMgr>.GetInstance().SetMusic("Button", MusicMgr.MusicType.ButtonMusic, false);
    }

    void Update()
    {

    }

    public void Click(GameObject go)
    {
        Singleton<MusicMgr>.GetInstance().SetMusic("Button", MusicMgr.MusicType.ButtonMusic, false);
        // Any button not named Close is treated as Buy.
        if (go.name.Equals("Close"))
        {
            Close();
            // A pending result screen is shown after closing, and the flag is cleared so it shows
            // only once.
            if (Singleton<GameDateMgr>.GetInstance().isShowResult)
            {
                Singleton<UIManager>.GetInstance().sceneUIClass.Result();
                Singleton<GameDateMgr>.GetInstance().isShowResult = false;
            }

        }
        else
        {
            Singleton<UIManager>.GetInstance().BuyGift();
        }
    }

    public void Close()
    {
        // Restores normal game speed.
        Time.timeScale = 1;
        this.gameObject.SetActive(false);
        //判断礼包1 如果商店已经打开了。 就不用手动打开了。
        if (Singleton<GameDateMgr>.GetInstance().GiftID == 1 && !Singleton<UIManager>.GetInstance().UIParent.FindChild("MainUI/Shop").gameObject.activeSelf)
        {
            // Removing a digit leaves an empty entry, such as "2,3,,5", which RemoveEmptyEntries
            // drops. With both boats bought, only 2 and 3 remain.
            string temp = "2,3,4,5";
            if (Singleton<GameDateMgr>.GetInstance().isBuyBoat3)
            {
                temp = temp.Replace("4", string.Empty);
            }

            if (Singleton<GameDateMgr>.GetInstance().isBuyBoat4)
            {
                temp = temp.Replace("5", string.Empty);
            }

            string[] giftIds = temp.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);

            // The integer Range excludes its upper bound, so every remaining id can be picked.
            int index = Random.Range(0, giftIds.Length);
            Singleton<UIManager>.GetInstance().ShowGiftPanel(int.Parse(giftIds[index]));

        }
    }

    public delegate void CallBackAct();
}
