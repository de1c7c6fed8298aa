/*
 * Checks an ordered click sequence with the same prefix match, but adds one gated button and a
 * delayed mark that only the latest click shows. Click1 appends the name to now and schedules
 * ShowGo. On a wrong prefix, Init clears now, hides every mark and cancels the pending ShowGo, so
 * a wrong click's mark never appears.
 */
using UnityEngine;

public class ShunXuDianJiZhiZunBan : baseGuizi {
    [Header("点击的Tra")]
    public Transform[] btns;
    [Header("答案")]
    public string ans;

    public string xianzhiname;
    public string xianzhistring;
    public string now = string.Empty;

    private Transform sTr;

    void Start()
    {
        for (int i = 0; i < btns.Length; i++)
        {
            NewEventInterface.AddOnEvent(btns[i], Click1);
        }
    }

    private void OnEnable()
    {
        Init();
    }

    private void Init()
    {
        now = string.Empty;
        CancelInvoke("ShowGo");
        for (int i = 0; i < btns.Length; i++)
        {
            btns[i].GetChild(0).gameObject.SetActive(false);
        }
    }

    private void ShowGo()
    {
        sTr.GetChild(0).gameObject.SetActive(true);
    }

    private void Click1(Transform tr)
    {
        print("1");
        // The button named xianzhiname is ignored unless exactly xianzhistring has been entered so
        // far. For example, with xianzhistring "12" it only counts right after "1" then "2".
        if (tr.name==xianzhiname  && now!=xianzhistring)
        {
            return;
        }
        if (now.Length==ans.Length)
        {
            return;
        }
        if (sTr!=null)
        {
            sTr.GetChild(0).gameObject.SetActive(false);
        }

        now += tr.name;
        sTr = tr;
        // After 0.2 s, child 0 of the latest button is shown unless Init has cleared the board. The
        // previous button's mark is cleared above, so only one stays lit.
        Invoke("ShowGo",0.2f);
        Check();
    }

    private void Check()
    {
        for (int i = 0; i < now.Length; i++)
        {
            if (now[i] != ans[i])
            {
                Init();
                return;
            }
        }
        if (now.Length == ans.Length)
        {
            onOpen();
            print("成功");
        }
    }

}
