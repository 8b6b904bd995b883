/*
 * A static event hub that lets game components talk without holding references to each other.
 * Listeners attach handlers to the static events, usually in OnEnable, and remove them in
 * OnDisable. Senders call the matching static method, which raises the event only when at least
 * one handler is attached, so raising with no listeners does nothing. Payloads travel as a single
 * object or an object array. Each receiver casts them to the type its sender used, such as int for
 * life changes or EncryptInt for key counts, so senders and receivers must agree on argument types
 * and order.
 */
using UnityEngine;
using UnityEngine.UI;

public class EventManager
{
	/// <summary>
	/// Three handler shapes: MP takes any number of boxed arguments as one array, NP takes none,
	/// and OP takes a single boxed argument.
	/// </summary>
	public delegate void MethodContainerMP(params object[] args);
	public delegate void MethodContainerNP();
	public delegate void MethodContainerOP(object arg);

	public static event MethodContainerNP ChangeScoreEvent;
	public static event MethodContainerOP NoTreasuresDialogEvent;
	public static event MethodContainerNP NotLevelPassDialogEvent;
	public static event MethodContainerOP ShowBuyLevelDialogEvent;
	public static event MethodContainerMP ShowAchivMessageEvent;
	public static event MethodContainerOP ChangeIsRunEvent;
	public static event MethodContainerOP ChangeShieldEvent;
	public static event MethodContainerMP GetNormalGemEvent;
	public static event MethodContainerMP GetBestGemEvent;
	public static event MethodContainerOP OnChangeLifeEvent;
	public static event MethodContainerOP SaveItemInMapEvent;
	public static event MethodContainerOP SaveActivateEvent;
	public static event MethodContainerMP GetItemEffectEvent;
	public static event MethodContainerNP CinemaEffectOffEvent;
	public static event MethodContainerMP CinemaEffectOnEvent;
	public static event MethodContainerOP ChangeGoldKeysEvent;
	public static event MethodContainerMP ShowHelpMessageEvent;
	public static event MethodContainerNP NoTreasureEvent;
	public static event MethodContainerMP SetAchivProgressEvent;
	public static event MethodContainerMP SetAchivProgressGroupEvent;
	public static event MethodContainerNP NoLifeDialogEvent;
	public static event MethodContainerNP ChangeLanguageEvent;

	public static void ChangeLanguage()
	{
		if (ChangeLanguageEvent != null)
		{
			ChangeLanguageEvent.Invoke();
		}
	}

	public static void CinemaEffectOff()
	{
		if (CinemaEffectOffEvent != null)
		{
			CinemaEffectOffEvent.Invoke();
		}
	}

	public static void NoLifeDialog()
	{
		if (NoLifeDialogEvent != null)
		{
			NoLifeDialogEvent.Invoke();
		}
	}

	public static void NoTreasure()
	{
		if (NoTreasureEvent != null)
		{
			NoTreasureEvent.Invoke();
		}
	}

	public static void OnChangeScore()
	{
		if (ChangeScoreEvent != null)
		{
			ChangeScoreEvent.Invoke();
		}
	}

	public static void NoTreasuresDialog(object arg)
	{
		if (NoTreasuresDialogEvent != null)
		{
			NoTreasuresDialogEvent.Invoke(arg);
		}
	}

	public static void NotLevelPassDialog()
	{
		if (NotLevelPassDialogEvent != null)
		{
			NotLevelPassDialogEvent.Invoke();
		}
	}

	//отображает диалоговое окно с кол-вом кристаллов для покупки уровня
	public static void ShowBuyLevelDialog(object arg)
	{
		if (ShowBuyLevelDialogEvent != null)
		{
			ShowBuyLevelDialogEvent.Invoke(arg);
		}
	}

	public static void ChangeGoldKeys(object arg)
	{
		if (ChangeGoldKeysEvent != null)
		{
			ChangeGoldKeysEvent.Invoke(arg);
		}
	}

	public static void SaveActivate(object arg)
	{
		if (SaveActivateEvent != null)
		{
			SaveActivateEvent.Invoke(arg);
		}
	}

	public static void OnSaveItemInMap(object arg)
	{
		if (SaveItemInMapEvent != null)
		{
			SaveItemInMapEvent.Invoke(arg);
		}
	}

	public static void OnChangeLife(object arg)
	{
		if (OnChangeLifeEvent != null)
		{
			OnChangeLifeEvent.Invoke(arg);
		}
	}

	public static void OnChangePlayerShield(object arg)
	{
		if (ChangeShieldEvent != null)
		{
			ChangeShieldEvent.Invoke(arg);
		}
	}

	public static void ChangeIsRun(object arg)
	{
		if (ChangeIsRunEvent != null)
		{
			ChangeIsRunEvent.Invoke(arg);
		}
	}

	/// <summary>
	/// The args array is passed on unchanged, so handlers receive the same array the caller built.
	/// </summary>
	public static void SetAchivProgress(params object[] args)
	{
		if (SetAchivProgressEvent != null)
		{
			SetAchivProgressEvent.Invoke(args);
		}
	}

	public static void SetAchivProgressGroup(params object[] args)
	{
		if (SetAchivProgressGroupEvent != null)
		{
			SetAchivProgressGroupEvent.Invoke(args);
		}
	}

	public static void ShowAchivMessage(params object[] args)
	{
		if (ShowAchivMessageEvent != null)
		{
			ShowAchivMessageEvent.Invoke(args);
		}
	}

	public static void ShowHelpMessage(params object[] args)
	{
		if (ShowHelpMessageEvent != null)
		{
			ShowHelpMessageEvent.Invoke(args);
		}
	}

	public static void CinemaEffectOn(params object[] args)
	{
		if (CinemaEffectOnEvent != null)
		{
			CinemaEffectOnEvent.Invoke(args);
		}
	}

	//получает отрисовщик обычного сокровища
	public static void GetNormalGem(params object[] args)
	{
		// args[0] is the gem payload for the gem listeners, an int score where ScoreInLevel
		// handles it. args[1] must be a Vector3 position and args[2] a Color, so at least three
		// entries are required.
		if (GetNormalGemEvent != null)
		{
			GetNormalGemEvent.Invoke(args);
			// The pickup effect is forwarded only inside this branch, so with no gem listeners no
			// effect plays either. ObjectData reads the pair as position, then color.
			GetItemEffect(new object[] { args[1], args[2] });
		}
	}

	//получает отрисовщик лучшего сокровища
	public static void GetBestGem(params object[] args)
	{
		// Same layout as GetNormalGem, except that args[0] is a string which ScoreInLevel appends
		// to the saved best-gem list.
		if (GetBestGemEvent != null)
		{
			GetBestGemEvent.Invoke(args);
			GetItemEffect(new object[] { args[1], args[2] });
		}
	}

	/// <summary>
	/// Expects args[0] as a Vector3 position and args[1] as a Color, the layout that
	/// ObjectData.GetItem casts to.
	/// </summary>
	public static void GetItemEffect(params object[] args)
	{
		if (GetItemEffectEvent != null)
		{
			GetItemEffectEvent.Invoke(args);
		}
	}
}
