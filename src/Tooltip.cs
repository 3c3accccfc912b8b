/*
 * Attribute that stores the editor tooltip text exactly as given.
 */
using UnityEngine;

public class Tooltip : PropertyAttribute
{
	public string EditorTooltip;
	
	public Tooltip (string EditorTooltip)
	{
		this.EditorTooltip = EditorTooltip;
	}
}
