/*
 * Defines the image-processing exception hierarchy: LockedBitmapException and
 * FormatBitmapException derive from ImageProcessingException, so catching the base also catches
 * both. Each parameterless constructor supplies a fixed default message, while the string
 * constructors pass the caller's message through unchanged.
 */
using System;

namespace Utils.ImageProcessing.Exceptions
{
    public class ImageProcessingException : Exception
    {
        public ImageProcessingException()
            :base("An error occured during the image processing...")
        {}

        public ImageProcessingException(string _Message)
            :base(_Message)
        {}
    }

    public class LockedBitmapException : ImageProcessingException
    {
        public LockedBitmapException()
            :base("The image is already in use by another process...")
        {}

        public LockedBitmapException(string _Message)
            :base(_Message)
        {}
    }

    public class FormatBitmapException : ImageProcessingException
    {
        public FormatBitmapException()
            :base("The processing attemped another image format")
        {}

        public FormatBitmapException(string _Message)
            :base(_Message)
        {}
    }
}
