/*
 * Keeps a list of up to 16 target periods, each with a tolerance band, and tests measured values
 * against it. LoadPeriod appends one period and computes its band. It must run at least once
 * before AssignedPeriod, which indexes the last loaded entry. PeriodOk and AssignedPeriod both
 * scan every loaded band, while WindowOk separately checks whether a span fits a given count of
 * estimated intervals.
 */
using System;
using System.Globalization;
 
 
 

namespace GALVEFEN.WinSonicRec
{
    public class tFilter
    {
        public enum eFilterSpecs
        {
            SVP = 0,
            MinMode = 1,
            CompareTest = 2
        }
        //Definitions
        public const double dError = 0.15; //15 % error assumed
        public struct tTargetPeriods
        {
            public double dPeriod;
            public double dUpperLim;
            public double dLowerLim;
            public string sPeriod;
        }

        public int iTargetPrdNum;
        public int iMinSigStr;
        /// <summary>
        /// Fixed at 16 slots; a 17th LoadPeriod call throws IndexOutOfRangeException.
        /// </summary>
        public tTargetPeriods[] tpPrds = new tTargetPeriods[16];


        public tFilter()
        {
            iTargetPrdNum = 0;

        }

        /// <summary>
        /// Falls back to the last loaded period, and a later matching band overrides an earlier
        /// one. With SVP bands for 1000 and 2000 (850–1150 and 1700–2300), 1100 gives "1000" and
        /// 1500 gives "2000".
        /// </summary>
        public string AssignedPeriod(double _Prd)
        {
            string s = "";

            s = tpPrds[iTargetPrdNum - 1].sPeriod;

            for (int i = 0; i < iTargetPrdNum; i++)
            {
                if (_Prd >= tpPrds[i].dLowerLim && _Prd <= tpPrds[i].dUpperLim)
                {
                    s = tpPrds[i].sPeriod;
                }
            }

            return s;
        }
        public void LoadPeriod(string _Period, eFilterSpecs _FilterOwner)
        {
            double dPeriod;

            tpPrds[iTargetPrdNum].sPeriod = _Period;
            tpPrds[iTargetPrdNum].dPeriod = Convert.ToDouble(_Period, System.Globalization.CultureInfo.InvariantCulture);

            dPeriod = System.Convert.ToDouble(_Period, System.Globalization.CultureInfo.InvariantCulture);
            if (_FilterOwner == eFilterSpecs.SVP)
            {
                // SVP uses ±15 %, so 1000 gives 850 to 1150; other owners use 0.651× and 1.3×,
                // giving 651 to 1300.
                tpPrds[iTargetPrdNum].dLowerLim = dPeriod - dPeriod * dError; //mix and match
            }
            else
            {
                tpPrds[iTargetPrdNum].dLowerLim = dPeriod * 0.651;
            }

            if (_FilterOwner == eFilterSpecs.SVP)
            {
                tpPrds[iTargetPrdNum].dUpperLim = dPeriod + dPeriod * dError; //mix and match
            }
            else
            {
                tpPrds[iTargetPrdNum].dUpperLim = dPeriod * 1.3;
            }


            // The count rises only after both limits are set; a bad number throws at the parse
            // above and leaves the count unchanged.
            iTargetPrdNum += 1;

        }

        public bool PeriodOk(double _Prd)
        {
            bool bPd = false;
            for (int i = 0; i < iTargetPrdNum; i++)
            {
                // Bounds are exclusive here but inclusive in AssignedPeriod, so 850 exactly fails
                // this test yet still maps to "1000".
                if (_Prd > tpPrds[i].dLowerLim && _Prd < tpPrds[i].dUpperLim)
                {
                    bPd = true;
                }
            }
            return bPd;
        }

        public bool WindowOk(double _estPRI, int _hitNum, double _Window)
        {
            bool bWn = false;
            double dUpperLimit;
            double dLowerLimit;

            double dJitter = _estPRI * 0.05; //5%
            double dJitterMultiplier = dJitter;

            // The tolerance is jitter × (hitNum + 1): estPRI 100 and hitNum 3 give 300 ± 20, so a
            // window from 280 to 320 passes.
            dUpperLimit = _hitNum * _estPRI + (dJitter + _hitNum * dJitterMultiplier);
            dLowerLimit = _hitNum * _estPRI - (dJitter + _hitNum * dJitterMultiplier);

            if (_Window >= dLowerLimit && _Window <= dUpperLimit) bWn = true;

            return bWn;
        }
    }
}
