// Stand-in for the maker's transcoder interface (AlnoZa.VideoFileToIPOD_EXTERN), which can't be
// had: only the members that src/ uses.
namespace AlnoZa.VideoFileToIPOD_EXTERN
{
	public enum EGpuTranscoder { kGpu_None, kGpu_CUDA, kGpu_ATI }
}
