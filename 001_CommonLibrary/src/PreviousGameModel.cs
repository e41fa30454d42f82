/*
 * Holds one earlier game's number, total, flags and points, keeping the points only as the
 * CompresedPoints string so that string, not the list, is what JSON carries.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace CommonLibrary
{
    public class PreviousGameModel
    {
        /// <summary>
        /// Set once by the constructor; the Points setter passes it to the serializer, so it
        /// decides how the points are encoded.
        /// </summary>
        private GameType _gameType;

        public PreviousGameModel(GameType gameType)
        {
            _gameType = gameType;
        }
        public int GameNumber { get; set; }
        /// <summary>
        /// Each read decodes CompresedPoints again, so edits to the returned list are not kept
        /// unless the list is assigned back.
        /// </summary>
        [JsonIgnore]
        public List<IPoint> Points
        {
            get
            {
                return Util.DeserializePoints(CompresedPoints);
            }
            set
            {
                CompresedPoints = Util.SerializePoints(_gameType, value);
            }
        }
        public int TotalPoint { get; set; }
        public GameFlags Flags { get; set; }
        public string CompresedPoints { get; set; }

    }
}
