public enum MenuType
{    
    WorldOverview,  // Equals to nothing currently opened
    Crew,
    Loot,
    Fusion,
    Inbox,
    /// <summary>
    /// Pinned at 25 so that adding menus never shifts this value.
    /// </summary>
    None = 25,      // internal use only, use for force close refresh
}
