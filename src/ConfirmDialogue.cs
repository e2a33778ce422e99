/*
 * Carries the purchase confirmation's state: the UpgradeButton to act on and whether the price is
 * in coolant. The Confirm button reads both.
 */
using System;
using UnityEngine;

public class ConfirmDialogue : MonoBehaviour {
    private UpgradeButton reference;
    public Boolean coolant;

    public UpgradeButton getReference() {
        return reference;
    }

    public void setReference(UpgradeButton obj) {
        reference = obj;
    }
}
