namespace MyDatabase
{
    /// <summary>
    /// A tournament; its events point at it through DbTournamentEvent.TournamentId.
    /// </summary>
    public class DbTournament : DbBaseEntity
    {
        public string Name { get; set; }
        public string TounamentId { get; set; }
        public int StartLane { get; set; }
        public int EndLane { get; set; }
        public string Director { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public TournamentStatus Status { get; set; }
        /// <summary>
        /// Folder name under TournamentFiles.TournamentDir.
        /// </summary>
        public string OptionsFilePath { get; set; }
    }
}
