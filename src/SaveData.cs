/*
 * Public fields: highest score and experience, level defaulting to 1, music on by default.
 */
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;

namespace BloodBath
{
    public class SaveData
    {
        public int highestScore;
        public int highestExperience;
        public int level = 1;
        public bool musicOn = true;
    }
}
