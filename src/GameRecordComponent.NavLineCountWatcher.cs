/*
 * Declares a numeric watcher nested in GameRecordComponent whose Run method ignores the change it
 * receives.
 */
using DG.Tweening;
using LeanCloud;
using LeanCloud.Storage;
using UnityEngine;

namespace ET
{
    public partial class GameRecordComponent
    {
        public class NumericWatcher_NavLineCount : INumericWatcher
        {
            public void Run(NumbericChange args)
            {
            }
        }
    }
}
