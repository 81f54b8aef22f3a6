// Stand-in for the DevComponents DotNetBar enums that the designers set (the library is commercial
// and can't be had). Values are only stored; 0 (None or unnamed) means "not set".
using System;

namespace DevComponents.DotNetBar
{
    public enum eCornerType { Square }
    public enum eDotNetBarStyle { OfficeXP, Office2000, Office2007, Office2010, Metro, StyleManagerControlled }
    public enum eStyle { Metro, Office2010Blue, OfficeMobile2014 }
    public enum eStyleBorderType { Solid = 1 }
    public enum eColorSchemePart { None, PanelBackground, PanelText, ItemText }
    public enum eBorderType { SingleLine = 1 }

    [Flags]
    public enum eBorderSide { Top = 1, Left = 2, Right = 4, Bottom = 8 }

    public enum eHotTrackingStyle { Image, Color, Glow }
    public enum eButtonTextAlignment { Left = 1 }
    public enum eHorizontalItemsAlignment { Center = 1, Right = 2 }
    public enum eImagePosition { Top }
    public enum eItemAlignment { Center = 1, Far = 2 }
    public enum eButtonColor { Office2010BackstageBlue = 1 }
    public enum eCircularProgressType { Dot = 1 }
    public enum eTabCloseButtonPosition { Right }
    public enum eTabStripStyle { OneNote }
    public enum eTabLayoutType { FixedWithNavigationBox }
}
