<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
	<xsl:template match="thumbnail-image">
		<xsl:if test="normalize-space(image-id) != ''">
			<img class="thumbnail" src="{image-id}" alt="{caption}"/>
		</xsl:if>
	</xsl:template>
</xsl:stylesheet>
