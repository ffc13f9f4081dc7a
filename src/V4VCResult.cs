/*
 * Read-only result holding a reward name and amount, always constructed with true passed to the
 * ISN_Result base.
 */
using UnityEngine;

public class V4VCResult:ISN_Result{

    string rewardName;
    int amount;


    public V4VCResult(string pRwName, int pAmount):base(true) {
        rewardName = pRwName;
        amount = pAmount;
    }

    public string RewardName {
        get {
            return rewardName;
        }
    }

    public int Amount {
        get {
            return amount;
        }
    }
}
