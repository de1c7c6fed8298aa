/*
 * Runs a five-light puzzle whose lights are children of root named 1 to 5. Each of the five
 * buttons switches a fixed set of lights on and another off, and check calls onOpen when every
 * light is on and GetCanOp allows it. reStartBtn turns every light off.
 */
using UnityEngine;

public class g1_ : baseGuizi {
    private Transform btn1;
    private Transform btn2;
    private Transform btn3;
    private Transform btn4;
    private Transform btn5;
    private Transform root;
    private Transform reStartBtn;

    // Use this for initialization
    void Start () {
        btn1 = transform.Find("btn1");
        btn2 = transform.Find("btn2");
        btn3 = transform.Find("btn3");
        btn4 = transform.Find("btn4");
        btn5 = transform.Find("btn5");
        root = transform.Find("root");
        reStartBtn = transform.Find("reStartBtn");
        NewEventInterface.AddOnEvent(btn1, Click);
        NewEventInterface.AddOnEvent(btn2, Click);
        NewEventInterface.AddOnEvent(btn3, Click);
        NewEventInterface.AddOnEvent(btn4, Click);
        NewEventInterface.AddOnEvent(btn5, Click);
        NewEventInterface.AddOnEvent(reStartBtn, reStartBtnClick);
    }

    private void reStartBtnClick(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        for (int i = 0; i < root.childCount; i++)
        {
            root.GetChild(i).gameObject.SetActive(false);
        }
    }

    private void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        // Within one press the on and off sets never overlap, so their order does not matter. Only
        // btn1 switches nothing off, so it must be the final press; from all off, btn1, btn2,
        // btn3, btn4, btn2, btn1 leaves all five on.
        if (tr ==btn1)
        {
            openRoot(1);
            
        }
        else if (tr == btn2)
        {
            openRoot(2);
            openRoot(3);
            closeRoot(1);
            
        }
        else if (tr == btn3)
        {
            openRoot(5);
            openRoot(3);
            closeRoot(4);
        }
        else if (tr == btn4)
        {
            openRoot(4);
            closeRoot(2);
        }
        else if (tr == btn5)
        {
            openRoot(2);
            openRoot(5);
            closeRoot(3);
        }
        check();
    }

    private void oproot(int numb)
    {
        if (root.Find(string.Empty + numb).gameObject.activeSelf)
        {
            closeRoot(numb);
        }
        else
        {
            openRoot(numb);
        }
    }

    private void openRoot(int numb)
    {
        root.Find(string.Empty + numb).gameObject.SetActive(true);
    }

    private void closeRoot(int numb)
    {
        root.Find(string.Empty + numb).gameObject.SetActive(false);
    }

    private void check()
    {
        // Every child of root is checked, not only those named 1 to 5, so any extra child must
        // also be active.
        for (int i = 0; i < root.childCount; i++)
        {
            if (!root.GetChild(i).gameObject.activeSelf)
            {
                return;
            }
        }
        if (GetCanOp())
        {
            onOpen();
        }

    }

}
