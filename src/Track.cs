/*
 * Holds one track's id, name, composer and length in milliseconds.
 */
namespace HelloAdoNetActivityPack
{
    public class Track
    {
        public int TrackId
        { get; set; }
        public string Name
        { get; set; }
        public string Composer
        { get; set; }
        public int Milliseconds
        { get; set; }


        public override string ToString()
        {
            // Duration prints as raw milliseconds; two spaces follow the id and one trails the
            // text.
            return string.Format("{0}  Şarkı : {1} Besteci : {2} Süre : {3} ", TrackId.ToString(), Name, Composer, Milliseconds.ToString());
        }
    }
}
