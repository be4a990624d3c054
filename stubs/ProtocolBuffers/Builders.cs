// Stands in for the protobuf-csharp-port runtime (Google.ProtocolBuffers 2.4.1, lite): the builder
// base classes of the generated Jewel.Net.Packet classes; the bytes are read by Google.Protobuf.
using System;
using System.IO;

namespace Google.ProtocolBuffers {
    public interface IBuilderLite {
        IBuilderLite WeakMergeFrom(ICodedInputStream input, ExtensionRegistry registry);
        IMessageLite WeakBuildPartial();
    }

    public abstract class AbstractBuilderLite<TMessage, TBuilder> : IBuilderLite
        where TMessage : AbstractMessageLite<TMessage, TBuilder>
        where TBuilder : AbstractBuilderLite<TMessage, TBuilder> {
        protected abstract TBuilder ThisBuilder { get; }
        public abstract bool IsInitialized { get; }
        public abstract TMessage DefaultInstanceForType { get; }
        public abstract TBuilder Clear();
        public abstract TBuilder Clone();
        public abstract TMessage BuildPartial();
        public abstract TBuilder MergeFrom(IMessageLite other);
        public abstract TBuilder MergeFrom(ICodedInputStream input);
        public abstract TBuilder MergeFrom(ICodedInputStream input, ExtensionRegistry extensionRegistry);

        public virtual TBuilder MergeFrom(ByteString data) {
            return MergeFrom(data.Bytes, ExtensionRegistry.Empty);
        }

        public virtual TBuilder MergeFrom(ByteString data, ExtensionRegistry extensionRegistry) {
            return MergeFrom(data.Bytes, extensionRegistry);
        }

        public virtual TBuilder MergeFrom(byte[] data) {
            return MergeFrom(data, ExtensionRegistry.Empty);
        }

        public virtual TBuilder MergeFrom(byte[] data, ExtensionRegistry extensionRegistry) {
            // The port's version also checks that the input ended on tag 0, which is a clean end;
            // this stub does not check.
            return MergeFrom(new CodedInputStream(new Google.Protobuf.CodedInputStream(data)), extensionRegistry);
        }

        public virtual TBuilder MergeFrom(Stream input) {
            return MergeFrom(input, ExtensionRegistry.Empty);
        }

        public virtual TBuilder MergeFrom(Stream input, ExtensionRegistry extensionRegistry) {
            return MergeFrom(new CodedInputStream(new Google.Protobuf.CodedInputStream(input, true)), extensionRegistry);
        }

        public virtual TBuilder MergeDelimitedFrom(Stream input) {
            return MergeDelimitedFrom(input, ExtensionRegistry.Empty);
        }

        /// <summary>
        /// Reads one length-prefixed message. The package reads the stream ahead in blocks, so a
        /// seekable stream is set back to just after this message.
        /// </summary>
        public virtual TBuilder MergeDelimitedFrom(Stream input, ExtensionRegistry extensionRegistry) {
            long start = input.CanSeek ? input.Position : 0;
            Google.Protobuf.CodedInputStream coded = new Google.Protobuf.CodedInputStream(input, true);
            byte[] message = coded.ReadBytes().ToByteArray();
            if (input.CanSeek) {
                // A stream that cannot seek is left wherever the package's read-ahead stopped,
                // while the port's runtime reads only this message's bytes.
                input.Position = start + coded.Position;
            }
            return MergeFrom(message, extensionRegistry);
        }

        IBuilderLite IBuilderLite.WeakMergeFrom(ICodedInputStream input, ExtensionRegistry registry) {
            return MergeFrom(input, registry);
        }

        IMessageLite IBuilderLite.WeakBuildPartial() {
            return BuildPartial();
        }
    }

    public abstract class GeneratedBuilderLite<TMessage, TBuilder> : AbstractBuilderLite<TMessage, TBuilder>
        where TMessage : GeneratedMessageLite<TMessage, TBuilder>
        where TBuilder : GeneratedBuilderLite<TMessage, TBuilder> {
        protected abstract TMessage MessageBeingBuilt { get; }
        public abstract TBuilder MergeFrom(TMessage other);

        /// <summary>The lite runtime does not merge a message of another type: nothing is taken.</summary>
        public override TBuilder MergeFrom(IMessageLite other) {
            return ThisBuilder;
        }

        protected virtual bool ParseUnknownField(ICodedInputStream input, ExtensionRegistry extensionRegistry, uint tag, string fieldName) {
            return input.SkipField();
        }

        public virtual TMessage Build() {
            if (!IsInitialized) {
                // The port throws UninitializedMessageException here; this stub throws
                // InvalidOperationException, so a catch for the port's type would miss it.
                throw new InvalidOperationException("Message missing required fields.");
            }
            return BuildPartial();
        }

        public TMessage BuildParsed() {
            if (!IsInitialized) {
                throw new InvalidProtocolBufferException("Message missing required fields.");
            }
            return BuildPartial();
        }
    }
}
