// Stand-in for the Android native plug-in's dialogs and messages: each is printed and waits until
// NativeDialogs.Answer (the player's `answer yes|no`) answers the newest open one.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum AndroidDialogResult { YES, NO }

public class AndroidDialog
{
	public event Action<AndroidDialogResult> ActionComplete;

	public static AndroidDialog Create(string title, string message, string yes, string no)
	{
		var dialog = new AndroidDialog();
		NativeDialogs.Open(title, message, new[] { yes, no }, answer =>
		{
			if (dialog.ActionComplete != null)
			{
				dialog.ActionComplete(answer ? AndroidDialogResult.YES : AndroidDialogResult.NO);
			}
		});
		return dialog;
	}
}

public class AndroidMessage
{
	public event Action ActionComplete;

	public static AndroidMessage Create(string title, string message, string ok)
	{
		var shown = new AndroidMessage();
		NativeDialogs.Open(title, message, new[] { ok }, answer =>
		{
			if (shown.ActionComplete != null)
			{
				shown.ActionComplete();
			}
		});
		return shown;
	}
}

public static class NativeDialogs
{
	static readonly List<Action<bool>> _open = new List<Action<bool>>();

	internal static void Open(string title, string message, string[] buttons, Action<bool> answer)
	{
		EngineHost.Report("[dialog] " + title + " | " + message + " | [" + string.Join("] [", buttons) + "]");
		_open.Add(answer);
	}

	// Answers the newest open dialog (yes = its first button) and fires its event.
	public static void Answer(bool yes)
	{
		if (_open.Count == 0)
		{
			EngineHost.Report("[dialog] none open");
			return;
		}
		var answer = _open[_open.Count - 1];
		_open.RemoveAt(_open.Count - 1);
		answer(yes);
	}
}
