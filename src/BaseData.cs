/*
 * Base for data records, converting [/@] markers into newlines for subclasses.
 */
using UnityEngine;

public class BaseData {
	public BaseData() {}

	protected string ConvertNewLine(string text) { 
		return text.Replace("[/@]", System.Environment.NewLine);
	}
}
