/*
 * Runs the ICommand component on the same GameObject when the key chosen in the inspector is
 * pressed. The command is fetched once in Awake, before Start registers the key.
 */
using Vellezo.Dorvevan.Common.Commands;
using UnityEngine;

namespace Vellezo.Dorvevan.Interface.UInput.Triggers {
[RequireComponent(typeof(ICommand))]
public class ExecutorKeyTrigger : KeyTrigger {
    [SerializeField]
    private KeyCode associatedKeyCode;

    private ICommand command;

    public override void Trigger() {
        command.Execute();
    }

    protected override void Awake() {
        base.Awake();
        keyCode = associatedKeyCode;
        command = GetComponent<ICommand>();
    }

    private void OnValidate() {
        ValidateHelper.AssertNoNullInFields(this);
    }
}
}
