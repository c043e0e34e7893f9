/*
 * Lets a UI object respond to the back key in one of three ways: clicking an assigned Button,
 * quitting the application, or only logging. Each instance registers with BackButtonController
 * while enabled and unregisters when disabled, so the controller holds only enabled handlers.
 * IsActiveAndEnabled and Invoke let callers check the handler and then run it.
 */
using JalvoVio;
using IdleSpaceUI;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

public class BackButtonSupport : MonoBehaviour
{
    private enum Action
    {
        ButtonAction = 0,
        ExitGame = 1,
        DoNothing = 2
    }
    [SerializeField] private Action action;
    [SerializeField, ShowIf("shouldShowButtonInInspector")]
    private Button button;

    private bool shouldShowButtonInInspector => action == Action.ButtonAction;

    /// <summary>
    /// For ButtonAction the assigned button's own state counts, not this component's. Any assigned,
    /// live button returns true whatever the action is.
    /// </summary>
    public bool IsActiveAndEnabled
    {
        get
        {
            if (button != null && button.isActiveAndEnabled)
            {
                return true;
            }

            if (action == Action.ExitGame && isActiveAndEnabled)
            {
                return true;
            }

            if (action == Action.DoNothing && isActiveAndEnabled)
            {
                return true;
            }

            return false;
        }
    }

    private void OnEnable()
    {
        BackButtonController.Instance.Register(this);
    }

    private void OnDisable()
    {
        BackButtonController.Instance.UnRegister(this);
    }

    public void Invoke()
    {
        switch (action)
        {
            case Action.ButtonAction:
                // An inactive or non-interactable button makes the call do nothing.
                if (button != null && button.isActiveAndEnabled && button.IsInteractable())
                {
                    
                    Debug.Log("BBS_BUTTON",gameObject);
                    button.onClick.Invoke();
                }

                break;
            case Action.ExitGame:
                
                Debug.Log("BBS_EXIT_GAME",gameObject);
                
                // BeforeQuit hooks run before Application.Quit, and each is skipped when its
                // instance is null.
                if (LocalNotificationAdapter.Instance !=null)
                {
                    LocalNotificationAdapter.Instance.BeforeQuit();
                }
                if (CA.CA.Instance !=null)
                {
                    CA.CA.Instance.BeforeQuit();
                }
                Application.Quit();
                break;
            case Action.DoNothing:
                Debug.Log("BBS_do_nothing",gameObject);
                break;
        }
    }
    
}
