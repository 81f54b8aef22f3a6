// Stand-in for the DevComponents DotNetBar enums that the designers set (the library is commercial
// and can't be had). Values are only stored; None defaults mean "not set".
using System;

namespace DevComponents.DotNetBar
{
    public enum eCornerType { Square }
    public enum eDotNetBarStyle { OfficeXP, Office2000, Office2007, Office2010, Metro, StyleManagerControlled }
    public enum eStyle { Metro, Office2010Blue, OfficeMobile2014 }
    public enum eStyleBorderType { None, Solid }
    public enum eColorSchemePart { None, PanelBackground, PanelText, ItemText }
    public enum eBorderType { None, SingleLine }

    [Flags]
    public enum eBorderSide { None = 0, Top = 1, Left = 2, Right = 4, Bottom = 8 }

    public enum eHotTrackingStyle { Image, Color, Glow }
    public enum eButtonTextAlignment { Center, Left }
    public enum eHorizontalItemsAlignment { Left, Center, Right }
    public enum eImagePosition { Top, Left }
    public enum eItemAlignment { Near, Center, Far }
    public enum eButtonColor { None, Office2010BackstageBlue }
    public enum eCircularProgressType { Line, Dot }
    public enum eTabCloseButtonPosition { Right }
    public enum eTabStripStyle { OneNote }
    public enum eTabLayoutType { FixedWithNavigationBox }
}
