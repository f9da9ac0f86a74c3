<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
	<xsl:template match="image-with-caption">
		<div class="image-with-caption image-{image-align}">
			<xsl:if test="normalize-space(image-id) != ''">
				<img src="{image-id}" alt="{caption}"/>
			</xsl:if>
			<div class="caption"><xsl:value-of select="caption"/></div>
		</div>
	</xsl:template>
</xsl:stylesheet>
