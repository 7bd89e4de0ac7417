namespace ET
{
    public static partial class WJSSMainWaveComponentSystem
    {
        /// <summary>
        /// The two doors on show belong to the next stage group (the same group at the last
        /// stage), as in RefreshDoor.
        /// </summary>
        private static MapGroupData DoorMap()
        {
            int level = GameRecordComponent.Instance.GameRecord.MapLevel;
            return GameRecordComponent.Instance.GameRecord.MapList[level < 3 ? level + 1 : level];
        }

        public static void ShowEntranceDoor(this WJSSMainWaveComponent self)
        {
            MapGroupData map = DoorMap();
            var doors = GameRecordComponent.Instance.GameRecord.MapProgress.DoorEntrance;
            var doorCom = FUI_MainPanelComponent.Instance.mainPanel.m_EntranceDoorCom;
            doorCom.m_Door1.self.text = WJSSMapConfigCategory.Instance.Get(map.LeftLevels[doors[0]]).MapName;
            doorCom.m_Door2.self.text = WJSSMapConfigCategory.Instance.Get(map.LeftLevels[doors[1]]).MapName;
            FUI_MainPanelComponent.Instance.mainPanel.m_EntranceDoorCtrl.selectedIndex = 1;
            // No swipe acts while the doors are shown; entering a door frees the board.
            self.MoveState = true;
        }

        /// <summary>
        /// The chosen level moves from the group's left levels to its history, and the map is
        /// entered; the board is free to move again.
        /// </summary>
        public static void EnterDoor(this WJSSMainWaveComponent self, int door)
        {
            MapGroupData map = DoorMap();
            var doors = GameRecordComponent.Instance.GameRecord.MapProgress.DoorEntrance;
            int mapId = map.LeftLevels[doors[door]];
            map.LevelHistory.Add(mapId);
            map.LeftLevels.Remove(mapId);
            doors.Clear();
            FUI_MainPanelComponent.Instance.mainPanel.m_EntranceDoorCtrl.selectedIndex = 0;
            FUI_MainPanelComponent.Instance.mainPanel.m_EntranceDoorCom.m_SelectDegreeCtrl.selectedIndex = 0;
            self.GetInNewMap();
            FUI_MainPanelComponent.Instance.mainPanel.m_MapName.text = self.currentMap.MapName;
            self.MoveState = false;
        }
    }
}
