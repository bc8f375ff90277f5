/*
 * Tracks a character's money and works out wages for part of a year. Every write to Wealth,
 * including the reset in Awake, raises WealthChanged with null event args.
 */
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.Dialogue.Messages;
using System;
using Vellezo.Dorvevan.Management;

namespace Vellezo.Dorvevan.Inventory {
public class MoneyPouch : MonoBehaviour {
    [SerializeField]
    private int startingMoney;

    [SerializeField, Tooltip("Basic yearly wage for a simple legionary")]
    private int basicYearlyWage;
    [SerializeField, Tooltip("Yearly fixed costs (clothes, food...) deducted from the pay")]
    private int yearlyFixedCosts;
    [SerializeField]
    private MoneyMessageTemplate messageTemplate;

    private int wealth;

    public event EventHandler WealthChanged;

    public int Wealth {
        get { return wealth; }
        private set {
            // The event fires even when the value is unchanged.
            wealth = value;
            if (WealthChanged != null)
                WealthChanged(this, null);
        }
    }

    public void ChangeMoney(int qty) {
        // Negative amounts subtract, and there is no lower limit.
        Wealth += qty;
    }

    public int CalculateWage(float multiplier, float yearFraction) {
        // Each part is rounded on its own: a wage of 1000 with multiplier 1.5 and fraction 0.5
        // gives 750 gross, minus RoundToInt(300 × 0.5) = 150, so 600. The result goes negative
        // when costs exceed the gross pay.
        return CalculateGrossWage(multiplier, yearFraction) - CalculateFixedCosts(yearFraction);
    }

    public int CalculateGrossWage(float multiplier, float yearFraction) {
        return Mathf.RoundToInt(basicYearlyWage * multiplier * yearFraction);
    }

    public int CalculateFixedCosts(float yearFraction) {
        return Mathf.RoundToInt(yearlyFixedCosts * yearFraction);
    }

    public void OverrideMoney(int qty) {
        Wealth = qty;
    }

    public void ResetToInitial() {
        Wealth = startingMoney;
    }

    private void Awake() {
        ResetToInitial();
    }

    private void OnValidate() {
        ValidateHelper.AssertNoNullInFields(this);
    }
}
}
