/*
 * On an NGUI click, opens an email through EmailSupport with the serialized subject detail and
 * body.
 */
using UnityEngine;

public class OpenEmailButton : MonoBehaviour
{
	[SerializeField]
	private string SubjectDetail = "Leave Feedback";

	[SerializeField]
	private string Body = string.Empty;

	private void OnClick ()
	{
		EmailSupport.OpenEmail (SubjectDetail, Body);
	}
}
