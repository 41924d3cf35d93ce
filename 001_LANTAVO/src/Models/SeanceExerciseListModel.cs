/*
 * Pairs an exercise with its position in a seance to build a numbered display label.
 */
using LANTAVO.Models.DataObjects;
using System;

namespace LANTAVO.Models
{
    public class SeanceExerciseListModel
    {
        public Exercise Exercise { get; set; }

        public int Index { get; set; }

        public string DisplayName { 
            get
            {
                // Index 3 and MovementName "Squat" give "3. Squat"; Exercise must be set before
                // this is read.
                return string.Format("{0}. {1}", Index,Exercise.MovementName);
            }
        }
    }
}
