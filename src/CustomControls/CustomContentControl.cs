/*
 * Extends ContentControl so outside code can subscribe to content replacement: after base handling
 * runs, ContentChanged fires with old and new content as a ContentProperty change.
 */
using System.Windows;
using System.Windows.Controls;

namespace DradaLix.CustomControls
{
    public class CustomContentControl : ContentControl
    {
        public event DependencyPropertyChangedEventHandler ContentChanged;

        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);
            ContentChanged?.Invoke(this, new DependencyPropertyChangedEventArgs(ContentControl.ContentProperty, oldContent, newContent));
        }
    }
}
