// Stand-in for the EZ GUI plug-in class UIBtnLoadScene (outside code, not part of this project): a button type; no member is called.
using UnityEngine;

public class UIBtnLoadScene : UIButton
{
}
