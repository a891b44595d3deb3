// Stand-in for the Android native plug-in's mail sharing: the mail is printed.
using UnityEngine;

public static class AndroidSocialGate
{
	public static void SendMail(string title, string body, string subject, string email)
	{
		EngineHost.Report("[mail] to=" + email + " subject=" + subject + " body=" + body);
	}
}
