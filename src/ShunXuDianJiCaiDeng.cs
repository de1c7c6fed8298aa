/*
 * Checks that buttons are clicked in a set order. Each click appends the button's name to now,
 * lights its child 0 and compares the prefix with ans. The first wrong character resets
 * everything, and onOpen is called once the whole sequence matches.
 */
using UnityEngine;

public class ShunXuDianJiCaiDeng : baseGuizi {
    [Header("点击的Tra")]
    public Transform[] btns;
    [Header("答案")]
    public string ans;

    public string now = string.Empty;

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
        for (int i = 0; i < btns.Length; i++)
        {
            btns[i].GetChild(0).gameObject.SetActive(false);
        }
    }

    private void Click1(Transform tr)
    {
        // Once the sequence is complete, further clicks are ignored until OnEnable calls Init
        // again.
        if (now.Length==ans.Length)
        {
            return;
        }
        now += tr.name;
        tr.GetChild(0).gameObject.SetActive(true);
        Check();
    }

    private void Check()
    {
        for (int i = 0; i < now.Length; i++)
        {
            if (now[i] != ans[i])
            {
                print("失败");
                Init();
                return;
            }
        }
        if (now.Length==ans.Length)
        {
            print("成功");
            onOpen();
        }
    }

}
