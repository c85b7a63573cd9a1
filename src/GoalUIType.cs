/*
 * Serializable choice of how a goal is shown: text or buttons.
 */
using System;

[Serializable]
public enum GoalUIType
{
	Text,
	DefaultButton,
	FacebookButton,
	TwitterButton
}
