// Stand-ins for the editor's inspector drawer attributes: they only change how the Unity editor
// draws a field, so here they hold nothing.
using System;

public class EnumLabelAttribute : Attribute
{
	public EnumLabelAttribute(string label)
	{
	}
}

public class HeaderTitleAttribute : Attribute
{
	public HeaderTitleAttribute(string a, string b)
	{
	}
}

public class PopupAttribute : Attribute
{
	public PopupAttribute(params object[] list)
	{
	}
}
