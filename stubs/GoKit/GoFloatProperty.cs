// Stand-in for GoKit's float property: tweens a float property or field of the target by name.
using System;
using System.Reflection;

/// <summary>
/// Reads the member's float by reflection, property before field, then writes start + (end − start)
/// × t; when relative, end is start + endValue.
/// </summary>
internal sealed class GoFloatProperty : GoTweenProperty
{
    const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    readonly string propertyName;
    readonly float endValue;
    readonly bool isRelative;

    internal GoFloatProperty(string propertyName, float endValue, bool isRelative)
    {
        this.propertyName = propertyName;
        this.endValue = endValue;
        this.isRelative = isRelative;
    }

    internal override object begin(object target)
    {
        PropertyInfo property = target.GetType().GetProperty(propertyName, Members);
        if (property != null)
        {
            return (float)property.GetValue(target, null);
        }
        FieldInfo field = target.GetType().GetField(propertyName, Members);
        if (field != null)
        {
            return (float)field.GetValue(target);
        }
        throw new MissingMemberException(target.GetType().Name, propertyName);
    }

    internal override void apply(object target, object startValue, float t)
    {
        float start = (float)startValue;
        float end = isRelative ? start + endValue : endValue;
        float value = start + (end - start) * t;
        PropertyInfo property = target.GetType().GetProperty(propertyName, Members);
        if (property != null)
        {
            property.SetValue(target, value, null);
        }
        else
        {
            target.GetType().GetField(propertyName, Members).SetValue(target, value);
        }
    }
}
