// Stand-in for the Xamarin.FFImageLoading.Forms package (not served by NuGet here): CachedImage, a
// Xamarin.Forms Image that raises Success with the image's information once its source is set.
using System;
using Xamarin.Forms;
using FFImageLoading.Work;

namespace FFImageLoading.Work
{
    public class ImageInformation
    {
        public string Path { get; set; }
        public string CacheKey { get; set; }
        public int OriginalWidth { get; set; }
        public int OriginalHeight { get; set; }
        public int CurrentWidth { get; set; }
        public int CurrentHeight { get; set; }
    }

    public enum LoadingResult
    {
        NotFound = -1,
        MemoryCache = 1,
        DiskCache = 2,
        Internet = 3,
        ApplicationBundle = 4,
        CompiledResource = 5,
        Disk = 6,
        Stream = 7,
    }
}

namespace FFImageLoading
{
    public static class ImageService
    {
    }
}

namespace FFImageLoading.Forms
{
    public static class CachedImageEvents
    {
        public class SuccessEventArgs : EventArgs
        {
            public SuccessEventArgs(ImageInformation imageInformation, LoadingResult loadingResult)
            {
                ImageInformation = imageInformation;
                LoadingResult = loadingResult;
            }

            public ImageInformation ImageInformation { get; }

            public LoadingResult LoadingResult { get; }
        }

        public class ErrorEventArgs : EventArgs
        {
            public ErrorEventArgs(Exception exception)
            {
                Exception = exception;
            }

            public Exception Exception { get; }
        }
    }

    public class CachedImage : Image
    {
        public event EventHandler<CachedImageEvents.SuccessEventArgs> Success;
        public event EventHandler<CachedImageEvents.ErrorEventArgs> Error;

        public static readonly BindableProperty LoadingPlaceholderProperty =
            BindableProperty.Create(nameof(LoadingPlaceholder), typeof(ImageSource), typeof(CachedImage));
        public static readonly BindableProperty ErrorPlaceholderProperty =
            BindableProperty.Create(nameof(ErrorPlaceholder), typeof(ImageSource), typeof(CachedImage));
        public static readonly BindableProperty DownsampleToViewSizeProperty =
            BindableProperty.Create(nameof(DownsampleToViewSize), typeof(bool), typeof(CachedImage), false);
        public static readonly BindableProperty CacheDurationProperty =
            BindableProperty.Create(nameof(CacheDuration), typeof(TimeSpan?), typeof(CachedImage));

        public ImageSource LoadingPlaceholder { get => (ImageSource)GetValue(LoadingPlaceholderProperty); set => SetValue(LoadingPlaceholderProperty, value); }
        public ImageSource ErrorPlaceholder { get => (ImageSource)GetValue(ErrorPlaceholderProperty); set => SetValue(ErrorPlaceholderProperty, value); }
        public bool DownsampleToViewSize { get => (bool)GetValue(DownsampleToViewSizeProperty); set => SetValue(DownsampleToViewSizeProperty, value); }
        public TimeSpan? CacheDuration { get => (TimeSpan?)GetValue(CacheDurationProperty); set => SetValue(CacheDurationProperty, value); }

        /// <summary>
        /// Nothing is loaded or cached. Success fires in the same call that sets Source, and
        /// ImageInformation's sizes stay 0. A Uri always reports Internet, never MemoryCache or
        /// DiskCache, and LoadingPlaceholder, ErrorPlaceholder, DownsampleToViewSize and
        /// CacheDuration are only stored. FFImageLoading loads the image before it raises Success
        /// and shows the placeholders while it works.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == SourceProperty.PropertyName)
            {
                var source = Source;
                string path = null;
                if (source is UriImageSource uriSource)
                    path = uriSource.Uri?.ToString();
                else if (source is FileImageSource fileSource)
                    path = fileSource.File;
                if (source == null)
                    return;
                if (source is UriImageSource && path == null)
                {
                    Error?.Invoke(this, new CachedImageEvents.ErrorEventArgs(new ArgumentException("The image source has no address.")));
                    return;
                }
                var result = source is UriImageSource ? LoadingResult.Internet : source is FileImageSource ? LoadingResult.Disk : LoadingResult.Stream;
                Success?.Invoke(this, new CachedImageEvents.SuccessEventArgs(new ImageInformation { Path = path, CacheKey = path }, result));
            }
        }
    }
}
