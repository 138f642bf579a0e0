// Stand-in for the outside EXIF reader that the program was built with, which no registry
// serves: only the members ImageModule calls, handing the reading on to MetadataExtractor.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MetadataExtractor;
using MetadataExtractor.Formats.Exif;

namespace QuickResizer.SharedComponents.SharedObjects
{
    public enum ExifTags
    {
        Orientation = ExifDirectoryBase.TagOrientation
    }

    public class ExifReader : IDisposable
    {
        private Stream stream;
        private IReadOnlyList<MetadataExtractor.Directory> directories;

        public ExifReader(Stream stream)
        {
            this.stream = stream;
            this.directories = ImageMetadataReader.ReadMetadata(stream);
        }

        /// <summary>
        /// Returns false when no EXIF directory holds the tag.
        /// </summary>
        public bool GetTagValue<T>(ExifTags tag, out T value)
        {
            object found = directories.OfType<ExifDirectoryBase>()
                .Select(d => d.GetObject((int)tag)).FirstOrDefault(o => o != null);
            value = found == null ? default(T) : (T)Convert.ChangeType(found, typeof(T));
            return found != null;
        }

        public void Dispose()
        {
            stream.Dispose();
        }
    }
}
